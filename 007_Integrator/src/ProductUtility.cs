/*
 * Keeps a local VistaDB copy of catalog data (categories, price lists, products, prices and
 * promotions) in step with the iPastel source, then pushes changed rows either into a Store object
 * or to a web API. Each of these tables carries an ActionIND flag. The refresh and update methods
 * set it to 'A' for new, 'U' for changed, 'D' for gone or pending removal, and 'S' for unchanged.
 * The generate and upload methods then pick their main rows by ActionIND <> 'S'. All methods share
 * the static iPastel and productConn fields, so both must be assigned first, and a refresh should
 * run before the generate or upload calls that read its flags.
 */
using Dapper;
using Edge_Data;
using Edge_Data.Custom_Objects;
using Edge1XML;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using VistaDB.Provider;

namespace Integrator
{
    class ProductUtility
    {
        /// <summary>
        /// Source of product groups, price list names and full product records.
        /// refreshProductCategories, refreshPriceLists, addNewProduct and refreshProduct all read
        /// from it, so it must be set before they run.
        /// </summary>
        public static IPastelData iPastel;
        /// <summary>
        /// Every query in the class goes through this connection via Dapper's extension methods.
        /// Dapper's Query buffers its results by default, so the loops that update rows while
        /// iterating a query work on a snapshot taken before the loop.
        /// </summary>
        public static VistaDBConnection productConn;
        public static string vistaDBConnectionString { get; set; }
        /// <summary>
        /// Number of rows per HTTP request in uploadPriceLists and uploadPrices; for example, 320
        /// rows become chunks of 150, 150 and 20.
        /// </summary>
        public static int _PageSize = 150;
        /// <summary>
        /// Base address that relative resource paths such as "Products/Prices/?CompanyID=12" are
        /// resolved against. It ends in a slash, so the relative path is appended rather than
        /// replacing the last segment.
        /// </summary>
        internal static Uri _APIDestination = new Uri("https://www.storefront.example/webapi/api/");

        /// <summary>
        /// Rebuilds the ActionIND flags of eProductCategory from the source groups. Rows end as 'A'
        /// when new, 'U' when renamed or still carrying an unsent rename, 'S' when unchanged, and
        /// 'D' when the source no longer lists them. Code '000' is left out of both the delete and
        /// the reset, so it keeps its flag unless the source also returns it.
        /// </summary>
        internal static void refreshProductCategories()
        {            
            // Rows still at 'A' are dropped outright rather than reset. If the source still has
            // them, the loop inserts them again as 'A'; if not, they vanish instead of being left
            // at 'D'.
            productConn.Execute("DELETE FROM eProductCategory WHERE ActionIND = 'A' AND CatCode <> '000'");
            // Captured before the reset wipes the 'U' flags, so an unchanged category whose
            // earlier rename hasn't been uploaded goes back to 'U' instead of 'S'.
            var pendingCodes = productConn.Query<string>("SELECT CatCode FROM eProductCategory WHERE ActionIND = 'U'").ToList();
            // set all categories to be checked and refreshed
            productConn.Execute("UPDATE eProductCategory SET ActionIND = 'D' WHERE CatCode <> '000'");  
            // Column 0 of each row is the group code and column 1 its description. The code is
            // padded to three digits with "{0:000}", so a numeric 7 is looked up and stored as
            // "007".
            DataTable categories = iPastel.getProductGroups();
            foreach (DataRow category in categories.Rows)
            {
                // see if the one we are processing already exists
                ProductCategory catExists = productConn
                    .Query<ProductCategory>("SELECT * from eProductCategory WHERE CatCode = @id", new { id = string.Format("{0:000}", category[0]) })
                    .FirstOrDefault();
                // No row for this code means a new group, inserted with its trimmed description
                // and flag 'A'.
                if (catExists == null)
                {
                    // new category
                    productConn.Execute("INSERT INTO eProductCategory VALUES (@id, @desc, 'A')", new { id = string.Format("{0:000}", category[0]), desc = category[1].ToString().TrimEnd() });
                }
                else
                {
                    // if name is different, lets update it
                    if (catExists.catDesc != category[1].ToString())
                    {
                        // A changed description overwrites the stored one and flags 'U'. Otherwise
                        // the branch below sets 'U' if pendingCodes held the code, else 'S'.
                        productConn.Execute("UPDATE eProductCategory SET CatDesc = @desc, ActionIND = 'U' WHERE CatCode = @id", new { desc = category[1].ToString().TrimEnd(), id = string.Format("{0:000}", category[0]) });
                    }
                    else
                    {
                        // nothing has changed with the record, still present so leave it alone, no uplaod (unless an earlier change is still unsent)
                        productConn.Execute("UPDATE eProductCategory SET ActionIND = @ind WHERE CatCode = @id", new { ind = pendingCodes.Contains(string.Format("{0:000}", category[0])) ? "U" : "S", id = string.Format("{0:000}", category[0]) });
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same pattern as the categories: pending 'A' rows are deleted first,
        /// then every row is reset to 'D'.
        /// </summary>
        internal static void refreshPriceLists()
        {
            
            productConn.Execute("DELETE FROM ePriceList WHERE ActionIND = 'A'");
            // Price list IDs still at 'U' before the reset, so an unchanged list with an unsent
            // change is flagged 'U' again rather than 'S'.
            var pendingLists = productConn.Query<int>("SELECT PriceListID FROM ePriceList WHERE ActionIND = 'U'").ToList();
            // set all levels to be checked and refreshed
            productConn.Execute("UPDATE ePriceList SET ActionIND = 'D'");
            // Column 0 is unboxed with (int), so the source must hand back an Int32 there. Column
            // 2 goes through Convert.ToBoolean, so any convertible value, such as 0 or 1, works.
            DataTable lists = iPastel.getPriceListNames();
            foreach (DataRow list in lists.Rows)
            {
                // see if the one we are processing already exists
                checkPriceList wh = productConn
                    .Query<checkPriceList>("SELECT * from ePriceList WHERE PriceListID = @plist", new { plist = (int)list[0] })
                    .FirstOrDefault();
                // A missing ID is inserted with its name, default flag and 'A'. An existing row
                // becomes 'U' when either its name or its default flag differs.
                if (wh == null)
                {
                    // new level
                    productConn.Execute("INSERT INTO ePriceList (PriceListID, Name, [Default], ActionIND) VALUES (@plist, @name, @def, 'A')", new { plist = (int)list[0], name = list[1].ToString().TrimEnd(), def = Convert.ToBoolean(list[2]) });
                }
                else
                {
                    // if name is different, lets update it
                    if (wh.Name != list[1].ToString() || wh.Default != Convert.ToBoolean(list[2]))
                    {
                        productConn.Execute("UPDATE ePriceList SET Name = @name, [Default] = @def, ActionIND = 'U' WHERE PriceListID = @plist", new { name = list[1].ToString().TrimEnd(), def = Convert.ToBoolean(list[2]), plist = (int)list[0] });
                    }
                    else
                    {
                        // nothing has changed with the record, still present so leave it alone, no uplaod (unless an earlier change is still unsent)
                        productConn.Execute("UPDATE ePriceList SET ActionIND = @ind WHERE PriceListID = @plist", new { ind = pendingLists.Contains((int)list[0]) ? "U" : "S", plist = (int)list[0] });                        
                    }
                }
            }
        }

        /// <summary>
        /// The CASE turns the row count into a bool, so 0 matching rows give false and one or more
        /// give true. FirstOrDefault would also give false if no row came back.
        /// </summary>
        internal static bool doesProductExist(string sku)
        {
            var result = productConn
                .Query<bool>("select case count(code)\twhen 0 then false else true end as productExists from eProduct where code = @sku", new { sku = sku })
                .FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Fetches one product for the warehouse from iPastel and inserts it into eProduct flagged
        /// 'A' for both data and image, with Upload true and UpdatedBySync set to the database
        /// time, then adds its prices and promotion. It doesn't check for an existing row first;
        /// doesProductExist answers that. Returns "done" on success, the source's ProductError text
        /// when that is non-empty, or a generic message when the source returns null.
        /// </summary>
        internal static string addNewProduct(string sku, string warehouse)
        {
            Edge_Data.Custom_Objects.Product prod = iPastel.getProduct(warehouse, sku, false, "Normal", "", false);
            // An empty ProductError marks a usable record. Group, Description, VatCode,
            // UnitOfMeasure and Barcode are trimmed with TrimEnd below, so each must be non-null.
            if (prod != null && prod.ProductError == "")
            {
                // DateCreated and DateOfData take the local machine's time, while UpdatedBySync
                // takes the database's getdate(). NextPODate is written as an empty string.
                productConn.Execute("INSERT INTO eProduct([Code] ,[Group] ,[Description], [VatCode] ,[WeightKG], [DateCreated],[AllowDiscount],[QtyOH],[AvgCost],[LastCost],[DateOfData], [StoreQtyOnHand],[NextPODate],[UnitOfMeasure],[ShowUnitOfMeasure],[ActionIND],[ImageActionIND],[ImagePath],[Barcode], [PageTitle], [QtyOnPO], [Upload], UpdatedBySync) VALUES (@code, @group, @desc, @vat, @weight, @created, @allowDisc, @QOH, @avgCost, @lastCost, @dateOfData, @SQOH, @nextPO, @UOM, @ShowUOM, 'A', 'A', 'Images', @barCode, @pageTitle, @QtyOnPO, true, getdate())",
                    new
                    {
                        code = sku.TrimEnd(),
                        group = prod.Group.TrimEnd(),
                        desc = prod.Description.TrimEnd(),
                        vat = prod.VatCode.TrimEnd(),
                        weight = prod.Weight,
                        created = DateTime.Now,
                        allowDisc = prod.DiscountAllowed,
                        QOH = prod.QuantityOnHand,
                        avgCost = prod.AverageCost,
                        lastCost = prod.LastCost,
                        dateOfData = DateTime.Now,
                        SQOH =  prod.StoreQuantityOnHand,
                        nextPO = "",
                        UOM = prod.UnitOfMeasure.TrimEnd(),
                        ShowUOM = prod.ShowUnitOfMeasure,
                        barCode = prod.Barcode.TrimEnd(),
                        pageTitle = prod.Description.TrimEnd(),
                        QtyOnPO = prod.QtyOnPO
                    });
                // Runs after the insert. When updatePrices adds new price rows, its eProduct
                // update skips rows at 'A', so the new product stays flagged 'A'.
                updatePrices(sku, prod);

                return "done";
            }
            if (prod != null && prod.ProductError != "")
            {
                return prod.ProductError;
            }
            return "Unspecified error retreiving product from Pastel";
        }

        /// <summary>
        /// Re-reads a product from iPastel and rewrites its eProduct row, flagged 'U', only when
        /// one of the compared fields differs. QtySellThis01–13 and AmtSellThis01–13 aren't part of
        /// that comparison, so they are written only alongside some other change. Prices and the
        /// promotion are refreshed on every successful read, and the return values match
        /// addNewProduct.
        /// </summary>
        internal static string refreshProduct(string sku, string warehouse)
        {
            Edge_Data.Custom_Objects.Product prod = iPastel.getProduct(warehouse, sku, false, "Normal", "", false);
            // As in addNewProduct, a null product reaches the generic message. The product must
            // already exist in eProduct, because existingProduct is dereferenced without a check.
            if (prod != null && prod.ProductError == "")
            {
                Product existingProduct = productConn
                    .Query<Product>("SELECT * FROM eProduct WHERE Code = @sku", new { sku = sku })
                    .FirstOrDefault();
                // check for changes and only update if there are changes
                if (existingProduct.Description != prod.Description
                    || existingProduct.Group != prod.Group
                    || existingProduct.VatCode != prod.VatCode
                    || existingProduct.QtyOH != prod.QuantityOnHand
                    || existingProduct.StoreQtyOnHand != prod.StoreQuantityOnHand
                    || existingProduct.LastCost != prod.LastCost
                    || existingProduct.AvgCost != prod.AverageCost
                    || existingProduct.AllowDiscount != prod.DiscountAllowed
                    || existingProduct.UnitOfMeasure != prod.UnitOfMeasure
                    || existingProduct.ShowUnitOfMeasure != prod.ShowUnitOfMeasure
                    || Convert.ToDouble(existingProduct.WeightKG) != prod.Weight
                    || existingProduct.Barcode != prod.Barcode
                    || existingProduct.QtyOnPO != prod.QtyOnPO
                )
                {
                    // Besides the compared fields, this stamps DateOfData and UpdatedBySync with
                    // the database time and writes all 26 sales figures.
                    productConn.Execute(@"
UPDATE eProduct 
SET Description = @desc, [Group] = @group, VatCode = @vat, QtyOH = @QOH, StoreQtyOnHand = @SQOH, 
    LastCost = @lastC, AvgCost = @avg, AllowDiscount = @allowDisc, UnitOfMeasure = @UOM, ShowUnitOfMeasure = @ShowUOM, 
    BarCode = @barcode, WeightKG = @weight, QtyOnPO = @qtyPO, ActionIND = 'U',
    QtySellThis01 = @QtySellThis01,
    QtySellThis02 = @QtySellThis02,
    QtySellThis03 = @QtySellThis03,
    QtySellThis04 = @QtySellThis04,
    QtySellThis05 = @QtySellThis05,
    QtySellThis06 = @QtySellThis06,
    QtySellThis07 = @QtySellThis07,
    QtySellThis08 = @QtySellThis08,
    QtySellThis09 = @QtySellThis09,
    QtySellThis10 = @QtySellThis10,
    QtySellThis11 = @QtySellThis11,
    QtySellThis12 = @QtySellThis12,
    QtySellThis13 = @QtySellThis13,
    AmtSellThis01 = @AmtSellThis01,
    AmtSellThis02 = @AmtSellThis02,
    AmtSellThis03 = @AmtSellThis03,
    AmtSellThis04 = @AmtSellThis04,
    AmtSellThis05 = @AmtSellThis05,
    AmtSellThis06 = @AmtSellThis06,
    AmtSellThis07 = @AmtSellThis07,
    AmtSellThis08 = @AmtSellThis08,
    AmtSellThis09 = @AmtSellThis09,
    AmtSellThis10 = @AmtSellThis10,
    AmtSellThis11 = @AmtSellThis11,
    AmtSellThis12 = @AmtSellThis12,
    AmtSellThis13 = @AmtSellThis13, 
    DateOfData = getdate(),
    UpdatedBySync = getdate()
WHERE Code = @code
", new
                    {
                        desc = prod.Description.TrimEnd(),
                        group = prod.Group.TrimEnd(),
                        vat = prod.VatCode.TrimEnd(),
                        QOH = prod.QuantityOnHand,
                        SQOH = prod.StoreQuantityOnHand,
                        lastC = prod.LastCost,
                        avg = prod.AverageCost,
                        allowDisc = prod.DiscountAllowed,
                        UOM = prod.UnitOfMeasure.TrimEnd(),
                        ShowUOM = prod.ShowUnitOfMeasure,
                        barcode = prod.Barcode.TrimEnd(),
                        weight = prod.Weight,
                        qtyPO = prod.QtyOnPO,
                        code = sku.TrimEnd(),
                        QtySellThis01 = prod.QtySellThis01,
                        QtySellThis02 = prod.QtySellThis02,
                        QtySellThis03 = prod.QtySellThis03,
                        QtySellThis04 = prod.QtySellThis04,
                        QtySellThis05 = prod.QtySellThis05,
                        QtySellThis06 = prod.QtySellThis06,
                        QtySellThis07 = prod.QtySellThis07,
                        QtySellThis08 = prod.QtySellThis08,
                        QtySellThis09 = prod.QtySellThis09,
                        QtySellThis10 = prod.QtySellThis10,
                        QtySellThis11 = prod.QtySellThis11,
                        QtySellThis12 = prod.QtySellThis12,
                        QtySellThis13 = prod.QtySellThis13,
                        AmtSellThis01 = prod.AmtSellThis01,
                        AmtSellThis02 = prod.AmtSellThis02,
                        AmtSellThis03 = prod.AmtSellThis03,
                        AmtSellThis04 = prod.AmtSellThis04,
                        AmtSellThis05 = prod.AmtSellThis05,
                        AmtSellThis06 = prod.AmtSellThis06,
                        AmtSellThis07 = prod.AmtSellThis07,
                        AmtSellThis08 = prod.AmtSellThis08,
                        AmtSellThis09 = prod.AmtSellThis09,
                        AmtSellThis10 = prod.AmtSellThis10,
                        AmtSellThis11 = prod.AmtSellThis11,
                        AmtSellThis12 = prod.AmtSellThis12,
                        AmtSellThis13 = prod.AmtSellThis13
                    });
                }
                // Uses prod.Code here, where the insert path uses the sku argument, so price rows
                // are keyed by the code the source returns.
                updatePrices(prod.Code, prod);

                return "done";
            }
            if (prod != null && prod.ProductError != "")
            {
                return prod.ProductError;
            }
            return "Unspecified error retreiving product from Pastel";
        }

        /// <summary>
        /// Syncs eProductPrice and eProductPromotionPrice for one product from a source record. A
        /// price level with a different excl or incl amount becomes 'U', a missing level is
        /// inserted as 'A', and either case flags the parent product 'U'. Price levels the source
        /// omits are left as they are. For the promotion, an end date still in the future updates
        /// or inserts it; otherwise an existing promotion is marked 'D'.
        /// </summary>
        internal static void updatePrices(string sku, Edge_Data.Custom_Objects.Product pasProduct)
        {
            // only if linked prices were retrieved
            if (pasProduct.linkedPrices != null)
            {
                ProductPrice serverProductPrice;
                foreach (ProductPrices price in pasProduct.linkedPrices)
                {
                    // One row per product code and price level is expected; if there are more,
                    // FirstOrDefault takes the first.
                    serverProductPrice = productConn.Query<ProductPrice>("SELECT * FROM eProductPrice WHERE Code = @sku and PriceLevel = @pLevel", new { sku = sku, pLevel = price.priceList })
                    .FirstOrDefault();
                    if (serverProductPrice != null)
                    {
                        if (serverProductPrice.ExclPrice != price.exclPrice || serverProductPrice.InclPrice != price.inclPrice)
                        {
                            productConn.Execute("UPDATE eProductPrice SET ExclPrice = @excl, InclPrice = @incl, ActionIND = 'U' WHERE Code = @sku and PriceLevel = @pLevel", new { excl = price.exclPrice, incl = price.inclPrice, sku = sku, pLevel = price.priceList });
                            productConn.Execute("UPDATE eProduct SET ActionIND = 'U', DateOfData = getdate() WHERE Code = @code", new { code = sku });
                        }
                    }
                    else
                    {
                        productConn.Execute("INSERT INTO eProductPrice VALUES(@code, @plevel, @excl, @incl, 'A')", new { code = sku, plevel = price.priceList, excl = price.exclPrice, incl = price.inclPrice });
                        // The ActionIND filter keeps a product at 'A' or 'D' from being turned
                        // into 'U' just because a price row was added.
                        productConn.Execute("UPDATE eProduct SET ActionIND = 'U', DateOfData = getdate() WHERE Code = @code and ActionIND NOT IN ('A', 'D')", new { code = sku });
                    }
                }
            }

            // sort out the special prices
            PromotionalPrice promo = productConn.Query<PromotionalPrice>("SELECT * FROM eProductPromotionPrice WHERE Code = @code", new { code = sku })
                .FirstOrDefault();
            if (promo != null)
            {
                // special in pastel
                if (pasProduct.SpecialEndDate > DateTime.Now)
                {
                    // While the special is running, the promotion is rewritten and flagged 'U' on
                    // every call, even when its dates and price are unchanged.
                    productConn.Execute("UPDATE eProductPromotionPrice SET StartDate = @start, EndDate = @end, Price = @price, ActionIND = 'U' WHERE Code = @code",
                        new { start = pasProduct.SpecialStartDate, end = pasProduct.SpecialEndDate, price = pasProduct.SpecialPrice, code = sku });
                }
                else // no special
                {
                    // An end date at or before now, including an unset default DateTime, marks the
                    // stored promotion 'D'.
                    productConn.Execute("UPDATE eProductPromotionPrice SET ActionIND = 'D' WHERE Code = @code", new { code = sku });
                }
            }
            else
            {
                // With no stored promotion, only a special ending in the future is inserted; an
                // end date of yesterday inserts nothing.
                if (pasProduct.SpecialEndDate > DateTime.Now)
                {
                    productConn.Execute("INSERT INTO eProductPromotionPrice VALUES (@code, @start, @end, @price, 'A')",
                        new { code = sku, start = pasProduct.SpecialStartDate, end = pasProduct.SpecialEndDate, price = pasProduct.SpecialPrice });
                }
            }

        }

        internal static void updateImages(string sku, string imageName)
        {
            
        }

        /// <summary>
        /// Finds promotions, prices and products whose code has no match in ePastelProduct: the
        /// left join keeps only rows where the join found nothing. Each such row still at 'A' is
        /// deleted, and any other row is marked 'D'. Promotions and prices are handled before
        /// products.
        /// </summary>
        internal static void deleteOutdatedProductData()
        {
            // this code was created to remove items that have been created but do not exist on Pastel anymore. 
            
            // promos
            IEnumerable<ProductCheck> checks = productConn.Query<ProductCheck>(@"
select PP.sku, P.Code, P.ActionIND from eProductPromotionPrice P left outer join ePastelProduct PP on PP.sku = P.code  where PP.Sku is null
");
            foreach (ProductCheck check in checks)
            {
                if (check.ActionIND == "A")
                {
                    productConn.Execute("DELETE FROM eProductPromotionPrice WHERE Code = @Code", new { Code = check.Code });
                }
                else
                {
                    productConn.Execute("UPDATE eProductPromotionPrice SET ActionIND = 'D' WHERE Code = @Code", new { Code = check.Code });
                }
            }

            // prices
            checks = productConn.Query<ProductCheck>(@"
select PP.sku, P.Code, P.ActionIND from eProductPrice P left outer join ePastelProduct PP on PP.sku = P.code  where PP.Sku is null
");
            foreach (ProductCheck check in checks)
            {
                if (check.ActionIND == "A")
                {
                    // This delete removes only this code's rows still at 'A'. The update in the
                    // else branch covers every row of the code at once.
                    productConn.Execute("DELETE FROM eProductPrice WHERE ActionIND = 'A' AND Code = @Code", new { Code = check.Code });
                }
                else
                {
                    productConn.Execute("UPDATE eProductPrice SET ActionIND = 'D' Where [Code] = @Code", new { Code = check.Code });
                }
            }

            // product     
            checks = productConn.Query<ProductCheck>(@"
select PP.sku, P.Code, P.ActionIND from eProduct P left outer join ePastelProduct PP on PP.sku = P.code  where PP.Sku is null
");
            foreach (ProductCheck check in checks)
            {
                if (check.ActionIND == "A")
                {
                    productConn.Execute("DELETE FROM eProduct WHERE Code = @Code", new { Code = check.Code });
                }
                else
                {
                    productConn.Execute("UPDATE eProduct SET ActionIND = 'D' Where [Code] = @Code", new { Code = check.Code });
                }
            }

        }

        /// <summary>
        /// Passes every category not at 'S' to the store. The third argument is true only for rows
        /// flagged 'D'; 'A' and 'U' rows both go as false.
        /// </summary>
        internal static void generateProdCategoryXML(Store store)
        {
            bool lock_deleted;
            IEnumerable<ProductCategory> cats = productConn.Query<ProductCategory>("SELECT * FROM eProductCategory WHERE ActionIND <> 'S'");
            foreach (ProductCategory cat in cats)
            {
                if (cat.actionIND == "D") lock_deleted = true; else lock_deleted = false;
                store.AddProductGroup(cat.catCode, cat.catDesc, lock_deleted, 0);
            }
        }

        /// <summary>
        /// For each product not at 'S', loads all its price rows and any promotion not yet ended.
        /// It then makes the store calls in the order AddProduct, AddProductAdditional,
        /// AddProductPromotion (only when a promotion exists) and LockProduct. Only levels 1 to 20
        /// are read, so a missing level is sent as 0 and levels above 20 are not sent.
        /// </summary>
        internal static void generateProductXML(Store store)
        {
            IEnumerable<Product> products = productConn.Query<Product>("SELECT * FROM eProduct WHERE ActionIND <> 'S';");
            foreach (Product dr in products)
            {
                try
                {
                    bool isLocked;
                    if (dr.ActionIND == "D") isLocked = true; else isLocked = false;
                    List<ProductPrice> prices = productConn.Query<ProductPrice>("SELECT * FROM eProductPrice WHERE Code = @code", new { code = dr.Code }).ToList();
                    PromotionalPrice promo = productConn.Query<PromotionalPrice>("SELECT * FROM eProductPromotionPrice WHERE Code = @code and EndDate > getdate()", new { code = dr.Code }).FirstOrDefault();
                    // Quantities above 1999999999 are capped at that value before being turned
                    // into strings; for example, 2500000000 goes out as "1999999999".
                    if (dr.StoreQtyOnHand > 1999999999)
                    {
                        dr.StoreQtyOnHand = 1999999999;
                    }
                    if (dr.QtyOH > 1999999999)
                    {
                        dr.QtyOH = 1999999999;
                    }

                    // The .Value reads on WeightKG, AvgCost, LastCost and NextPODate, and the cast
                    // of AllowDiscount, throw when the column is null. NUL characters are stripped
                    // from UnitOfMeasure. ShowUnitOfMeasure goes through Convert.ToInt16, so true
                    // becomes 1.
                    store.AddProduct(dr.Code, "O", dr.Description, -1, "StringDefault", "StringDefault", "StringDefault", "StringDefault", "StringDefault", "StringDefault", -1, "StringDefault", "StringDefault", dr.Group, dr.VatCode, (double)dr.WeightKG.Value, -1, dr.DateCreated ?? DateTime.Now, isLocked, -1, dr.QtyOH.ToString(), (double)dr.AvgCost.Value, (double)dr.LastCost.Value, dr.DateOfData ?? DateTime.Now, 0, "StringDefault", (bool)dr.AllowDiscount,
                                       getProductExclPrice(prices, 1), getProductExclPrice(prices, 2), getProductExclPrice(prices, 3), "StringDefault", "StringDefault", "StringDefault", "StringDefault", -1, -1, -1,
                                       getProductExclPrice(prices, 4), getProductExclPrice(prices, 5), getProductExclPrice(prices, 6), getProductExclPrice(prices, 7), getProductExclPrice(prices, 8), getProductExclPrice(prices, 9),
                                       getProductExclPrice(prices, 10), getProductExclPrice(prices, 11), getProductExclPrice(prices, 12), getProductExclPrice(prices, 13), getProductExclPrice(prices, 14), getProductExclPrice(prices, 15),
                                       getProductExclPrice(prices, 16), getProductExclPrice(prices, 17), getProductExclPrice(prices, 18), getProductExclPrice(prices, 19), getProductExclPrice(prices, 20),
                                       dr.StoreQtyOnHand.ToString(), dr.NextPODate.Value, dr.UnitOfMeasure.Replace("\0", string.Empty), Convert.ToInt16(dr.ShowUnitOfMeasure), "");

                    // Carries QtyOnPO and the incl prices for levels 1 to 20, each looked up the
                    // same way as the excl prices above.
                    store.AddProductAdditional(dr.QtyOnPO.Value, getProductInclPrice(prices, 1), getProductInclPrice(prices, 2), getProductInclPrice(prices, 3), getProductInclPrice(prices, 4), getProductInclPrice(prices, 5), getProductInclPrice(prices, 6),
                                       getProductInclPrice(prices, 7), getProductInclPrice(prices, 8), getProductInclPrice(prices, 9), getProductInclPrice(prices, 10), getProductInclPrice(prices, 11), getProductInclPrice(prices, 12), getProductInclPrice(prices, 13), getProductInclPrice(prices, 14), getProductInclPrice(prices, 15), getProductInclPrice(prices, 16), getProductInclPrice(prices, 17), getProductInclPrice(prices, 18), getProductInclPrice(prices, 19), getProductInclPrice(prices, 20), 0);
                    if (promo != null)
                        store.AddProductPromotion(promo.startDate, promo.endDate, (double)promo.price, isLocked, false);


                    store.LockProduct();
                }
                catch (Exception ex)
                {
                    // Tags the exception with the product code and rethrows with throw, which
                    // keeps the original stack trace. One bad row therefore ends the whole loop,
                    // and the caller can see which code caused it.
                    ex.Data.Add("Product Code", dr.Code);
                    throw;
                }
            }
        }

        /// <summary>
        /// Posts the code and the 13 QtySellThis and 13 AmtSellThis figures of every product not at
        /// 'S' as one JSON array to products/poststats, with the company ID in the query string,
        /// blocking on .Result. A success status whose body has ErrorNumber "0" yields a fixed
        /// message; any other ErrorNumber returns the raw body, and a failure status returns its
        /// code and reason phrase. No flags are changed here.
        /// </summary>
        internal static string uploadProductStats(int comID, string userName, string password)
        {
            string output = "";
            List<Product> products = productConn.Query<Product>(@"
SELECT Code,
QtySellThis01,QtySellThis02,QtySellThis03,QtySellThis04,QtySellThis05,QtySellThis06,QtySellThis07,QtySellThis08,QtySellThis09,QtySellThis10,QtySellThis11,QtySellThis12,QtySellThis13,
AmtSellThis01,AmtSellThis02,AmtSellThis03,AmtSellThis04,AmtSellThis05,AmtSellThis06,AmtSellThis07,AmtSellThis08,AmtSellThis09,AmtSellThis10,AmtSellThis11,AmtSellThis12,AmtSellThis13
FROM eProduct WHERE ActionIND <> 'S';
").ToList();

            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                // The credentials are prefixed with "<S>" and Base64-encoded for Basic
                // authentication. ASCII encoding turns any non-ASCII character into '?'.
                Byte[] passBytes = System.Text.Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(passBytes));
                client.DefaultRequestHeaders.Authorization = Authorization;
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string resource = "products/poststats/?CompanyID=" + comID;

                HttpResponseMessage response = client.PostAsJsonAsync(resource, products).Result;
                if (response.IsSuccessStatusCode)
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    string outputFromAPI = response.Content.ReadAsStringAsync().Result.ToString();
                    // The body must be a flat JSON object with an ErrorNumber key. If the key is
                    // missing, the dictionary lookup throws KeyNotFoundException.
                    Dictionary<string, string> deserializedResult = serializer.Deserialize<Dictionary<string, string>>(outputFromAPI);
                    if (deserializedResult["ErrorNumber"].ToString() == "0")
                    {
                        output = "Product stats successfully uploaded.";
                    }
                    else
                    {
                        output = outputFromAPI;
                    }
                }
                else
                {
                    output = "Product stats upload failed with the following error: " + response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            return output;
        }

        /// <summary>
        /// Returns the excl price of the first row at the given level, or 0 when there is none; a
        /// product without level 5 sends 0 for it.
        /// </summary>
        private static double getProductExclPrice(List<ProductPrice> prices, int priceLevel)
        {
            ProductPrice foundPrice = prices.Where(x => x.PriceLevel == priceLevel).FirstOrDefault();
            if (foundPrice != null)
                return (double)foundPrice.ExclPrice;
            return 0;
        }

        /// <summary>
        /// Same lookup as getProductExclPrice, returning the incl price instead.
        /// </summary>
        private static double getProductInclPrice(List<ProductPrice> prices, int priceLevel)
        {
            ProductPrice foundPrice = prices.Where(x => x.PriceLevel == priceLevel).FirstOrDefault();
            if (foundPrice != null)
                return (double)foundPrice.InclPrice;
            return 0;
        }

        /// <summary>
        /// Uploads every price list not at 'S' to Products/PriceLists in chunks of _PageSize rows,
        /// with column aliases matching ServerPriceList's members. Each chunk adds one report line,
        /// such as "2 of 3: Products/PriceLists successfully uploaded.". A chunk that returns an
        /// error message doesn't stop the next one.
        /// </summary>
        internal static string uploadPriceLists(int comID, string userName, string password)
        {
            string output = "";
            List<ServerPriceList> priceLists = productConn.Query<ServerPriceList>(@"
SELECT PriceListID, 
    [Name] as Description,
    [Default] as IsDefault, 
    ActionIND
FROM ePriceList 
WHERE ActionIND <> 'S'").ToList();

            // chunk records and upload 
            var ChunkedLinks = priceLists.Chunk(_PageSize);
            int chunkCount = 0;
            foreach (var chunk in ChunkedLinks)
            {
                chunkCount++;
                string result = uploadToSite<ServerPriceList>(chunk.ToList(), comID, userName, password, "Products/PriceLists");
                // ChunkedLinks.Count() sits inside the loop, so the chunks are counted again for
                // every line written.
                output += string.Format("{0} of {1}: {2}.\r\n", chunkCount, ChunkedLinks.Count(), result);
            }

            return output;
        }

        /// <summary>
        /// Uploads every price row not at 'S' to Products/Prices in the same chunked way, sending
        /// Code as SKU and PriceLevel as PriceListID.
        /// </summary>
        internal static string uploadPrices(int comID, string userName, string password)
        {
            string output = "";
            List<ServerProductPrice> prices = productConn.Query<ServerProductPrice>(string.Format(@"
SELECT 
    Code as SKU, 
    PriceLevel as PriceListID, 
    ExclPrice as PriceExcl,
    InclPrice as PriceIncl,
    ActionIND
FROM eProductPrice 
WHERE ActionIND <> 'S'
", comID)).ToList();

            // chunk records and upload 
            var ChunkedLinks = prices.Chunk(_PageSize);
            int chunkCount = 0;
            foreach (var chunk in ChunkedLinks)
            {
                chunkCount++;
                string result = uploadToSite<ServerProductPrice>(chunk.ToList(), comID, userName, password, "Products/Prices");
                output += string.Format("{0} of {1}: {2}.\r\n", chunkCount, ChunkedLinks.Count(), result);
            }

            return output;
        }

        /// <summary>
        /// Sends one list as a JSON array to apiPath with the company ID in the query string, such
        /// as "Products/Prices/?CompanyID=12", and reduces the reply to a message. That is a
        /// success text when ErrorNumber is "0", the raw body for any other ErrorNumber, or the
        /// status code and reason phrase on an HTTP failure. A new HttpClient is created and
        /// disposed per call. Network errors and a missing ErrorNumber key come out as exceptions
        /// rather than messages.
        /// </summary>
        internal static string uploadToSite<T>(List<T> data, int comID, string userName, string password, string apiPath)
        {
            string output = "";
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = _APIDestination;
                Byte[] passBytes = System.Text.Encoding.ASCII.GetBytes("<S>" + userName + ":" + password);
                var Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(passBytes));
                client.DefaultRequestHeaders.Authorization = Authorization;
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string resource = apiPath + "/?CompanyID=" + comID;

                HttpResponseMessage response = client.PostAsJsonAsync(resource, data).Result;
                if (response.IsSuccessStatusCode)
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    string outputFromAPI = response.Content.ReadAsStringAsync().Result.ToString();
                    Dictionary<string, string> deserializedResult = serializer.Deserialize<Dictionary<string, string>>(outputFromAPI);
                    if (deserializedResult["ErrorNumber"].ToString() == "0")
                    {
                        output = apiPath + " successfully uploaded.";
                    }
                    else
                    {
                        output = outputFromAPI;
                    }
                }
                else
                {
                    output = apiPath + " upload failed. Error: " + response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            return output;
        }

    }

}
