/*
 * Wraps one accounting database behind the IPastelData interface, giving the integrator products,
 * stock levels, debtors, price and discount tables, statements and web-order import. The
 * constructor points the static EvoDataAccessor at the connection string, then reads the database
 * version number into _dbVersion. Almost every query method branches on that number to choose
 * between older and newer table layouts, so the constructor must finish before any other call. All
 * SQL runs through EvoDataAccessor with GenericParameter lists, and results come back as
 * DataTables, custom objects or plain strings. importOrderFromWeb is the only method that opens a
 * transaction; it writes an order header, its lines, the on-sales-order quantities and then the
 * totals.
 */
using Edge_Data.Custom_Objects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

namespace Edge_Data
{
    /// <summary>
    /// Keeps no per-call state: the only instance data are the version fields and flags set in the
    /// constructor, and every query goes through the static EvoDataAccessor, so instances share one
    /// connection setting.
    /// </summary>
    public class Evolution : IPastelData
    {
        #region privates

        /// <summary>
        /// Application version text read from _etblSystem 'Ver_App'; it is kept as read and no
        /// branching in this class uses it.
        /// </summary>
        private string _evoVersion;
        /// <summary>
        /// Numeric database version parsed from 'Ver_DB'; it selects the SQL shape in many methods
        /// by comparing against fixed thresholds (368, 749, 1268, 1533, 1816, 1861 and 2287), so it
        /// must be loaded before those methods run.
        /// </summary>
        private int _dbVersion;

        /// <summary>
        /// Holds the path passed to the constructor exactly as given.
        /// </summary>
        private String _IntegratorDataPath;

        #endregion privates

        #region IPastelData Members

        public String CompanyName { get; set; }
        /// <summary>
        /// The constructor sets GDPRActive to false. The other flag properties keep the default
        /// false until a caller assigns them.
        /// </summary>
        public Boolean GDPRActive { get; set; }
        public Boolean MobileSalesActive { get; set; }
        public Boolean SOTActive { get; set; }
        public Boolean CustomerZoneActive { get; set; }
        /// <summary>
        /// The constructor initialises this to an empty string rather than leaving it null.
        /// </summary>
        public string SyncComputerName { get; set; }

        /// <summary>
        /// Order matters here: the connection string must be set and the connection prepared before
        /// getEvoVersion and getCompanyName, because both query through EvoDataAccessor. _dbVersion
        /// must also be loaded before any version-dependent method is called on this instance.
        /// </summary>
        public Evolution(string connectionString, string path)
        {
            // ConnectionString is set on the accessor type itself, so constructing a second
            // instance with another connection string changes the target for every instance.
            EvoDataAccessor.ConnectionString = connectionString;
            EvoDataAccessor.setEvoConnection();
            _IntegratorDataPath = path;
            GDPRActive = false;
            SyncComputerName = "";
            // Fills _evoVersion and _dbVersion. A version value that cannot be parsed makes
            // Convert.ToInt32 throw, and the constructor fails with it.
            getEvoVersion();
            // Sets CompanyName from the first Entities row.
            getCompanyName();
        }

        /// <summary>
        /// Reads the stock default InvAutoDisc on every call, with no caching. Only the exact text
        /// "N" turns auto discount off; any other value, including an empty string or lower-case
        /// "n", returns true. getProduct and getDebtor both call it per request.
        /// </summary>
        private bool getAutoDiscount()
        {
            string stockSQL = "SELECT InvAutoDisc FROM StDfTbl";

            string sAutoDisc = EvoDataAccessor.getSingle(stockSQL).ToString();
            if (sAutoDisc == "N")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Runs two single-value lookups against _etblSystem and stores the app version as text and
        /// the database version as an int.
        /// </summary>
        private void getEvoVersion()
        {
            string versionPath = "SELECT cValue FROM _etblSystem WITH (NOLOCK) WHERE cIdentity = 'Ver_App'";
            _evoVersion = EvoDataAccessor.getSingle(versionPath).ToString();

            versionPath = "SELECT cValue FROM _etblSystem WITH (NOLOCK) WHERE cIdentity = 'Ver_DB'";
            string dbVer = EvoDataAccessor.getSingle(versionPath).ToString();

            // The database version can carry a suffix after "~". For example, "2288~x" keeps
            // "2288", which becomes 2288. The test is greater than zero, so a "~" in the first
            // position falls to the else branch, and Convert.ToInt32 then throws on the whole
            // string.
            if (dbVer.IndexOf("~") > 0)
            {
                _dbVersion = Convert.ToInt32(dbVer.Substring(0, dbVer.IndexOf("~")));
            }
            else
            {
                _dbVersion = Convert.ToInt32(dbVer);
            }
        }

        private void getCompanyName()
        {
            // TOP 1 without ORDER BY, so if Entities holds several rows, which name is picked is
            // up to the server.
            string nameSQL = "SELECT top 1 Name FROM Entities WITH (NOLOCK)";
            CompanyName = EvoDataAccessor.getSingle(nameSQL).ToString();
        }

        /// <summary>
        /// Builds a Product for one code, optionally in the context of a warehouse. It returns null
        /// when no active item matches. It returns a Product with only ProductError set when either
        /// query throws, and otherwise a filled Product whose ProductError is empty. Callers must
        /// tell these three outcomes apart.
        /// </summary>
        public Edge_Data.Custom_Objects.Product getProduct(
            String warehouse, String prodCode, Boolean multipleDescr, 
            String stockHandling, String specificDesc, Boolean reserveQty)
        {
            string sql = "";
            string warehouseSQL = "";

            string descrTest;
            int stkLink = 0;

            int warehouseID = 0;

            DataRow r;
            Product product = new Product();

            // With multipleDescr, the three descriptions are joined with " | ". Under SQL Server's
            // default null concatenation, a NULL in any of the three makes the whole Description
            // NULL, which then becomes an empty string through ToString.
            if (multipleDescr)
            {
                descrTest = "StkItem.Description_1 + ' | ' + StkItem.Description_2 + ' | ' + StkItem.Description_3 + ' | ' as Description ";
            }
            else
            {   
                // specificDesc is placed into the SQL as a column name, not as a parameter, so it
                // must name a StkItem column. For example, "Description_2" gives
                // "StkItem.Description_2 AS Description"; null or empty falls back to
                // Description_1.
                descrTest = string.Format("StkItem.{0} AS Description ", string.IsNullOrEmpty(specificDesc) ? "Description_1" : specificDesc);
            }

            // getProductSQL picks one of four query shapes, based on whether a warehouse is given
            // and whether _dbVersion is above 2287.
            sql = getProductSQL(warehouse, descrTest);

            DataTable as_ret;
            List<GenericParameter> whParams;

            // Both "" and "<None>" mean no warehouse. In that case the queries do not reference
            // @warehouse, so only prodCode is bound.
            if (warehouse == "" || warehouse == "<None>")
            {
                 whParams = new List<GenericParameter>
                {
                    new GenericParameter("prodCode", prodCode),
                };
            }
            else
            {
                // getWarehouseID turns the warehouse code into its WhseLink. An unknown code
                // yields "1", so the lookup then runs against warehouse id 1 instead of failing.
                warehouseID = Convert.ToInt32(getWarehouseID(warehouse));

                 whParams = new List<GenericParameter>
                {
                    new GenericParameter("warehouse", warehouseID),
                    new GenericParameter("prodCode", prodCode),
                };
            }

            try
            {
                as_ret = EvoDataAccessor.getData(sql, whParams);
            }
            catch (Exception ex)
            {
                product.ProductError = ex.Message;
                return product;
            }

            // No matching active item gives null here, unlike the error path above, which returns
            // an object.
            if (as_ret.Rows.Count == 0)
            {
                return null;
            }

            r = as_ret.Rows[0];

            // StockLink is the key the price lookup below uses as @itemLink.
            stkLink = Convert.ToInt32(r["StockLink"]);

            product.Code = prodCode;
            product.ProductError = "";
            product.Description = r["Description"].ToString();
            product.Group = r["Group"].ToString();
            product.VatCode = r["VatCode"].ToString();
            product.Barcode = r["Barcode"].ToString();
            product.LastCost = Convert.ToDouble(r["LastCost"]);
            product.AverageCost = Convert.ToDouble(r["AverageCost"]);
            product.QtyOnPO = Convert.ToInt32(r["QtyOnPO"]);

            // whseID decides which warehouse's price rows are read. It starts as the resolved
            // warehouse and drops to 0 (global prices) in the cases below.
            int whseID = warehouseID;

            if (warehouse == "" || warehouse == "<None>")
            {
                whseID = 0;
            }
            else
            {
               // A true WHUsePriceDefs means the warehouse follows the default price definitions,
               // so the global rows (warehouse 0) are read. The newer-schema query always returns
               // 0 for this column, so with _dbVersion above 2287 the resolved warehouse id is
               // kept.
               if (Convert.ToBoolean(r["WHUsePriceDefs"]))
                {
                    whseID = 0;
                }
            }

            // Base price query; the warehouse condition is appended below according to the schema
            // version.
            warehouseSQL = @"
SELECT iStockID, isnull(fExclPrice, 0) as fExclPrice, isnull(fInclPrice, 0) as fInclPrice, iWarehouseID, iPriceListNameID 
FROM _etblPriceListPrices WITH (NOLOCK)
WHERE iStockID = @itemLink ";

            // Newer schemas fetch both the warehouse row and the global row. Sorting by price
            // list, then warehouse id descending, puts the warehouse-specific price ahead of the
            // global one within each list, and the loop below keeps only the first.
            if (_dbVersion > 2287)
            {
                warehouseSQL = warehouseSQL + " AND (iWarehouseID = @whseID or iWarehouseID = 0) order by iPriceListNameID, iWarehouseID desc";
            }
            else
            {
                // Older schemas match the chosen warehouse exactly, so whseID 0 returns only
                // global rows.
                warehouseSQL = warehouseSQL + " AND iWarehouseID = @whseID"; 
            }

            List<GenericParameter> prpar = new List<GenericParameter>
            {
                new GenericParameter("itemLink", stkLink),
                new GenericParameter("whseID", whseID),
            };

            DataTable warehouseRes;
            try
            {
                warehouseRes = EvoDataAccessor.getData(warehouseSQL, prpar);
            }
            catch (Exception ex)
            {
                product.ProductError = ex.Message;
                return product;
            }

            // Prices is allocated as twenty zeros. The per-list prices read below go into
            // linkedPrices, not into this array.
            product.Prices = new double[20];

            product.linkedPrices = new List<ProductPrices>();

            if (warehouseRes != null)
            {
                // lastPrice starts at -99 so that the first row starts a new group, unless its
                // list id is itself -99.
                int lastPrice = -99;
                foreach (DataRow pr in warehouseRes.Rows)
                {
                    // Keeps the first row of each run of equal price list ids. For example, rows
                    // (list 1, warehouse 3), (list 1, warehouse 0), (list 2, warehouse 0) yield
                    // list 1 at the warehouse-3 price and list 2 at the global price. Only
                    // consecutive duplicates collapse, so the ordering from the query matters.
                    if (lastPrice != (int)pr["iPriceListNameID"])
                    {
                        if (pr["fExclPrice"]  != null)
                        {
                            ProductPrices linkedPrices = new ProductPrices();
                            linkedPrices.priceList = Convert.ToInt32(pr["iPriceListNameID"]);
                            linkedPrices.exclPrice = Convert.ToDecimal(pr["fExclPrice"]);
                            linkedPrices.inclPrice = Convert.ToDecimal(pr["fInclPrice"]);
                            product.linkedPrices.Add(linkedPrices);
                        }
                        lastPrice = (int)pr["iPriceListNameID"];
                    }
                }
            }

 
            // cUnitDescription comes from a left join and can be DBNull. DBNull.ToString() is an
            // empty string, so a missing unit lands in the empty-string branch and hides the unit
            // of measure.
            if (r["cUnitDescription"] == null)
            {
                product.UnitOfMeasure = "";
                product.ShowUnitOfMeasure = false;
            }
            else if (r["cUnitDescription"].ToString() == "")
            {
                product.UnitOfMeasure = "";
                product.ShowUnitOfMeasure = false;
            }
            else
            {
                product.ShowUnitOfMeasure = true;
                product.UnitOfMeasure = r["cUnitDescription"].ToString();
            }

            // Quantities depend on whether a warehouse was resolved and on stockHandling.
            if (r["QuantityOnHand"] == null)
            {
                product.QuantityOnHand = 0;
                product.StoreQuantityOnHand = 0;
            }
            else
            {

                // With no warehouse, the store quantity mirrors the overall quantity, because the
                // no-warehouse queries alias the same value twice.
                if (warehouseID == 0)
                {
                    // stockHandling is compared case-sensitively against "Normal" and
                    // "LessSalesOrder". Any other value leaves both quantities at the Product
                    // defaults. Example for LessSalesOrder: on hand 10 and on sales order 3 gives
                    // 7 for both quantities.
                    if (stockHandling ==  "Normal")
                    {
                        product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                        product.StoreQuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                    }
                    else if (stockHandling == "LessSalesOrder")
                    {
                        product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                        product.StoreQuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                    }
                }
                else
                {
                    // With a warehouse, QuantityOnHand and StoreQuantityOnHand come from separate
                    // columns. In the newer-schema query both aliases read the same _etblStockQtys
                    // row for that warehouse; in the older one, the first is the item total and
                    // the second is the WhseStk figure.
                    if (stockHandling == "Normal")
                    {
                        product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                        product.StoreQuantityOnHand = Convert.ToDouble(r["StoreQuantityOnHand"]);
                    }
                    else if (stockHandling == "LessSalesOrder")
                    {
                        // The same on-sales-order figure is subtracted from both. In the older
                        // warehouse query that figure is the warehouse's WhQtyOnSO.
                        product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                        product.StoreQuantityOnHand = Convert.ToDouble(r["StoreQuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                    }
                }
    
            }
            // Discount is allowed either by the global auto-discount setting or, failing that, by
            // a positive SMtrxCol on the item.
            product.DiscountAllowed = getAutoDiscount();
            if (!product.DiscountAllowed)
            {
                // Every product query wraps SMtrxCol in ISNULL(..., 0), so the value reaching
                // Convert.ToInt32 is a number.
                if (r["SMtrxCol"] != null)
                {
                    if (Convert.ToInt32(r["SMtrxCol"]) > 0)
                    {
                        product.DiscountAllowed = true;
                    }
                    else
                    {
                        product.DiscountAllowed = false;
                    }
                }
                else
                {
                    product.DiscountAllowed = false;
                }
            }
            return product;
        }

        /// <summary>
        /// Returns the SQL text only; parameters are bound by the caller. Every shape returns the
        /// same column aliases that getProduct reads, plus WHUsePriceDefs in the warehouse shapes,
        /// so aliases must stay in step with getProduct.
        /// </summary>
        private string getProductSQL(string warehouse, string descrTest)
        {
            string sql;

            if (warehouse == "" || warehouse == "<None>")
            {
                // Newer schema with no warehouse: costs, tax, group, barcode and quantities come
                // from the warehouse-0 rows of the detail, quantity and cost tables. The inner
                // join on _etblStockDetails means an item with no warehouse-0 detail row returns
                // nothing, and only non-warehouse items (WhseItem = 0) qualify.
                if (_dbVersion > 2287)
                {
                    sql = @"
SELECT StkItem.StockLink, StkItem.Code,  " + descrTest + @",
    ISNULL(grp.StGroup,  '000') as [GROUP], 
    ISNULL(cost.LatestCost, 0) AS LastCost, 
    ISNULL(cost.AverageCost, 0) as AverageCost, 
    ISNULL(det.TTInvID, '00') AS VatCode, 
    ISNULL(StkItem.SMtrxCol, 0) as SMtrxCol, 
    ISNULL(QtyOnHand, 0) As QuantityOnHand, 
    ISNULL(QtyOnHand, 0) As StoreQuantityOnHand, 
    ISNULL(QtyOnSO, 0) As QuantityOnHandSO, 
    ISNULL(Barcode, '') as Barcode , 
    _etblUnits.cUnitDescription, 
    ISNULL(QtyOnPO, 0) as QtyOnPO
FROM StkItem 
    left outer join _etblUnits on _etblUnits.idUnits = StkItem.iUOMDefSellUnitID 
    inner join _etblStockDetails det on StkItem.StockLink = det.StockID and det.WhseID = 0
    left outer join _etblStockQtys qty on StkItem.StockLink = qty.StockID and qty.WhseID = det.WhseID
    left outer join _etblStockCosts cost on StkItem.StockLink = cost.StockID and cost.WhseID = det.WhseID
    left outer join TaxRate tax on tax.idTaxRate = det.TTInvID
    left outer join GrpTbl grp on grp.idGrpTbl = det.GroupID
    left outer join _etblBarcodes bc on bc.idBarcode = det.BarcodeID
WHERE StkItem.ItemActive = 1
AND StkItem.Code = @prodCode
and StkItem.WhseItem = 0
";
                }
                else
                {
                    // Older schema with no warehouse: everything is read from StkItem columns
                    // directly. An empty ItemGroup is reported as group '000'.
                    sql = @"
SELECT StockLink, Code, " + descrTest + @", 
    CASE ItemGroup WHEN '' THEN '000' ELSE itemgroup END [GROUP], 
    ISNULL(LatUCst, 0) AS LastCost, 
    AveUCst AS AverageCost, 
    ISNULL(TTI, '00') AS VatCode, 
    ISNULL(SMtrxCol, 0) as SMtrxCol, 
    ISNULL(Qty_On_Hand, 0) As QuantityOnHand, 
    ISNULL(Qty_On_Hand, 0) As StoreQuantityOnHand, 
    ISNULL(QtyOnSO, 0) As QuantityOnHandSO, 
    ISNULL(Bar_code, '') as Barcode , 
    _etblUnits.cUnitDescription, 
    ISNULL(QtyOnPO, 0) as QtyOnPO
FROM StkItem 
    left outer join _etblUnits on _etblUnits.idUnits = StkItem.iUOMDefSellUnitID 
WHERE StkItem.Code = @prodCode 
AND StkItem.ItemActive = 1";
                }
            }
            else
            {   
                // Newer schema with a warehouse: the inner join on det.WhseID = @warehouse drops
                // items that have no detail row in that warehouse, so getProduct returns null for
                // them. WHUsePriceDefs is fixed at 0.
                if (_dbVersion > 2287)
                {
                    sql = @"
SELECT 0 as WHUsePriceDefs, det.WhseID, StkItem.StockLink, StkItem.Code,  " + descrTest + @",
    ISNULL(grp.StGroup,  '000') as [GROUP], 
    ISNULL(cost.LatestCost, 0) AS LastCost, 
    ISNULL(cost.AverageCost, 0) as AverageCost, 
    ISNULL(det.TTInvID, '00') AS VatCode, 
    ISNULL(StkItem.SMtrxCol, 0) as SMtrxCol, 
    ISNULL(QtyOnHand, 0) As QuantityOnHand, 
    ISNULL(QtyOnHand, 0) As StoreQuantityOnHand, 
    ISNULL(QtyOnSO, 0) As QuantityOnHandSO, 
    ISNULL(Barcode, '') as Barcode , 
    _etblUnits.cUnitDescription, 
    ISNULL(QtyOnPO, 0) as QtyOnPO
FROM StkItem StkItem
left outer join _etblUnits on _etblUnits.idUnits = StkItem.iUOMDefSellUnitID 
inner join _etblStockDetails det on StkItem.StockLink = det.StockID and det.WhseID = @warehouse
left outer join _etblStockQtys qty on StkItem.StockLink = qty.StockID and qty.WhseID = det.WhseID
left outer join _etblStockCosts cost on StkItem.StockLink = cost.StockID and cost.WhseID = det.WhseID
left outer join TaxRate tax on tax.idTaxRate = det.TTInvID
left outer join GrpTbl grp on grp.idGrpTbl = det.GroupID
left outer join _etblBarcodes bc on bc.idBarcode = det.BarcodeID
WHERE StkItem.ItemActive = 1
AND StkItem.Code = @prodCode
";
                }
                else
                {
                    // Older schema with a warehouse: WhseMst and WhseStk are left-joined, so an
                    // active item is returned even without a WhseStk row, and its store quantities
                    // then default to 0 through ISNULL.
                    sql = @"SELECT isnull(WhseStk.WHUsePriceDefs, 0) as WHUsePriceDefs, WhseMst.WhseLink, StkItem.StockLink, StkItem.Code, " + descrTest + @", CASE ItemGroup WHEN '' THEN '000' ELSE itemgroup END [GROUP], ISNULL(StkItem.LatUCst, 0) AS LastCost, 
StkItem.AveUCst AS AverageCost, ISNULL(StkItem.TTI, '00') AS VatCode, ISNULL(StkItem.SMtrxCol,0) as SMtrxCol, ISNULL(StkItem.Bar_Code, '') as Barcode, ISNULL(StkItem.Qty_On_Hand, 0) as QuantityOnHand, WhseMst.Code AS StoreCode, 
ISNULL(WhseStk.WHQtyOnHand, 0) AS StoreQuantityOnHand, ISNULL(WhseStk.WhQtyOnSO, 0) AS QuantityOnHandSO , _etblUnits.cUnitDescription, 
ISNULL(WHQtyOnPO, 0) as QtyOnPO
FROM StkItem 
LEFT OUTER JOIN WhseMst ON WhseMst.WhseLink = @warehouse
LEFT OUTER JOIN _etblUnits ON StkItem.iUOMDefSellUnitID = _etblUnits.idUnits 
LEFT OUTER JOIN WhseStk ON WhseStk.WHStockLink = StkItem.StockLink AND WhseStk.WHWhseID = WhseMst.WhseLink
WHERE StkItem.Code = @prodCode 
AND StkItem.ItemActive = 1";

                }
            }

            // The result depends on _dbVersion as loaded in the constructor.
            return sql;
        }

        /// <summary>
        /// Lighter stock-only lookup, using the same null and ProductError conventions as
        /// getProduct. Here the warehouse argument is a warehouse code matched against
        /// WhseMst.Code, not a resolved WhseLink id.
        /// </summary>
        public Edge_Data.Custom_Objects.Product getProductStock(string warehouse, string prodCode, string stockHandling, bool reserveQty)
        {
            string sql = "";

            Product product = new Product();

            DataTable as_ret;

            List<GenericParameter> whParams;

            if (warehouse == "" || warehouse == "<None>")
            {
                // Without a warehouse, both quantity aliases come from StkItem.Qty_On_Hand.
                sql = "SELECT Code, ISNULL(Qty_On_Hand, 0) As QuantityOnHand, ISNULL(Qty_On_Hand, 0) As StoreQuantityOnHand, ISNULL(QtyOnSO, 0) As QuantityOnHandSO " +
                "FROM StkItem WHERE StkItem.Code = @prodCode " +
                "AND StkItem.ItemActive = 1";

                whParams = new List<GenericParameter>
                {
                    new GenericParameter("prodCode", prodCode),
                };
            }
            else
            {

                // The WHERE filter on WhseMst.Code discards rows where the left joins found
                // nothing. An item without a WhseStk row in that warehouse therefore returns no
                // row, and the method returns null.
                sql = @"SELECT StkItem.Code, ISNULL(StkItem.Qty_On_Hand, 0) as QuantityOnHand, ISNULL(WhseStk.WHQtyOnHand, 0) AS StoreQuantityOnHand, ISNULL(WhseStk.WhQtyOnSO, 0) AS QuantityOnHandSO 
                FROM StkItem LEFT OUTER JOIN
                WhseStk ON WhseStk.WHStockLink = StkItem.StockLink LEFT OUTER JOIN
                WhseMst ON WhseStk.WHWhseID = WhseMst.WhseLink
                WHERE WhseMst.Code = @warehouse
                AND StkItem.Code = @prodCode 
                AND StkItem.ItemActive = 1";

                whParams = new List<GenericParameter>
                {
                    new GenericParameter("warehouse", warehouse),
                    new GenericParameter("prodCode", prodCode),
                };
            }
            try
            {
                as_ret = EvoDataAccessor.getData(sql, whParams);
            }
            catch (Exception ex)
            {
                product.ProductError = ex.Message;
                return product;
            }

            if (as_ret.Rows.Count < 1)
            {
                return null;
            }

            DataRow r = as_ret.Rows[0];

            // Same quantity rules as getProduct. Unrecognised stockHandling values leave the
            // quantities at their defaults, and ProductError is still set to empty.
            if (warehouse == "" || warehouse == "<None>")
            {
                if (stockHandling == "Normal")
                {
                    product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                    product.StoreQuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                }
                else if (stockHandling == "LessSalesOrder")
                {
                    product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                    product.StoreQuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                }
            }
            else
            {
                if (stockHandling == "Normal")
                {
                    product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]);
                    product.StoreQuantityOnHand = Convert.ToDouble(r["StoreQuantityOnHand"]);
                }
                else if (stockHandling == "LessSalesOrder")
                {
                    product.QuantityOnHand = Convert.ToDouble(r["QuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                    product.StoreQuantityOnHand = Convert.ToDouble(r["StoreQuantityOnHand"]) - Convert.ToDouble(r["QuantityOnHandSO"]);
                }
            }
            product.ProductError = "";
            return product;
        }

        /// <summary>
        /// Builds an image file name from a product code. It removes quote, slash, backslash,
        /// colon, asterisk, question mark, double quote, angle brackets, pipe and spaces, then
        /// appends "_" and imageID. For example, "AB/12 X" with "3" becomes "AB12X_3".
        /// </summary>
        private string cleanImageName(string prodCode, string imageID)
        {
            string retstr = prodCode.Replace("'", "");
            retstr = retstr.Replace("/", "");
            retstr = retstr.Replace("\\", "");
            retstr = retstr.Replace(":", "");
            retstr = retstr.Replace("*", "");
            retstr = retstr.Replace("?", "");
            retstr = retstr.Replace("\"", "");
            retstr = retstr.Replace("<", "");
            retstr = retstr.Replace(">", "");
            retstr = retstr.Replace("|", "");
            retstr = retstr.Replace(" ", "");
            retstr = retstr + "_" + imageID;
            return retstr;
        }

        /// <summary>
        /// Name is the id followed by " - " and the list name. For example, id 3 named Retail gives
        /// "3 - Retail", and a NULL name gives "3 - ". Default becomes 0 when bDefault is NULL.
        /// </summary>
        public System.Data.DataTable getPriceListNames()
        {
            string sql = @"
SELECT IDPriceListName as PriceListID, 
    (CONVERT(varchar(10), IDPriceListName) + ' - ' +  isnull(cName, '')) as Name, 
    isnull(bDefault, 0) as [Default]
FROM _etblPriceListName WITH (NOLOCK)";
            DataTable retData = EvoDataAccessor.getData(sql);
            return retData;
        }

        /// <summary>
        /// Returns every stock group with its code aliased as Category.
        /// </summary>
        public System.Data.DataTable getProductGroups()
        {
            string sql = "SELECT StGroup as Category, Description FROM GrpTbl WITH (NOLOCK)";
            return EvoDataAccessor.getData(sql);
        }

        /// <summary>
        /// Maps a product code to its StockLink as text.
        /// </summary>
        private string getStockLink(string prodCode)
        {
            string sql = "SELECT StockLink FROM StkItem WITH (NOLOCK) WHERE Code = @prodCode";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
                new GenericParameter("prodCode", prodCode),
            };
            return EvoDataAccessor.getSingle(sql, prpar).ToString();
        }

        /// <summary>
        /// Reverse of getStockLink: maps a StockLink back to its product code.
        /// </summary>
        private string getProductCode(string stocklink)
        {
            string sql = "SELECT Code FROM StkItem WITH (NOLOCK) WHERE StockLink = @stockLink";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
                new GenericParameter("stockLink", stocklink),
            };
            return EvoDataAccessor.getSingle(sql, prpar).ToString();
        }

        /// <summary>
        /// Returns a two-element array whose positions are the contract: index 0 is whether sales
        /// orders reserve stock, and index 1 is whether negative stock is allowed.
        /// </summary>
        public Boolean[] getProductQuantityRules()
        {
            string sql = "SELECT ReserveStock FROM OrdersDf WITH (NOLOCK) WHERE DefaultCounter = 1";
            Boolean reserveQty = Convert.ToBoolean(EvoDataAccessor.getSingle(sql));

            string sql2 = "SELECT Neg_Qty FROM StDfTbl WITH (NOLOCK)";
            string stkNegState = EvoDataAccessor.getSingle(sql2).ToString();

            Boolean allowNeg;
            // Only the exact text "Y" allows negative stock. This is the opposite test to
            // getAutoDiscount, where only "N" disables the setting.
            if (stkNegState == "Y")
                allowNeg = true;
            else
                allowNeg = false;

            Boolean[] out_bO = new Boolean[2];
            out_bO[0] = reserveQty;
            out_bO[1] = allowNeg;

            return out_bO;
        }

        /// <summary>
        /// Returns five values in fixed order: StockLink, SerialItem, WhseItem, bCommissionItem and
        /// bLotItem. importOrderFromWeb reads them by index, so the order must not change.
        /// </summary>
        private ArrayList prodDetails(string prodCode)
        {
            ArrayList oReturn = new ArrayList();
            string sql = "SELECT StockLink, SerialItem, WhseItem, bCommissionItem, bLotItem FROM StkItem WITH (NOLOCK) WHERE Code = @prodCode";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
                new GenericParameter("prodCode", prodCode),
            };
            DataTable as_ret = EvoDataAccessor.getData(sql, prpar);

            if (as_ret.Rows.Count > 0)
            {
                oReturn.Add(as_ret.Rows[0]["StockLink"]);
                oReturn.Add(as_ret.Rows[0]["SerialItem"]);
                oReturn.Add(as_ret.Rows[0]["WhseItem"]);
                oReturn.Add(as_ret.Rows[0]["bCommissionItem"]);
                oReturn.Add(as_ret.Rows[0]["bLotItem"]);
            }
            else
            {
                // An unknown code yields five zeros rather than an empty list, so the indexed
                // reads in importOrderFromWeb still succeed, with a StockLink of 0.
                oReturn.Add(0);
                oReturn.Add(0);
                oReturn.Add(0);
                oReturn.Add(0);
                oReturn.Add(0);
            }

            return oReturn;
        } // prodDetails

        /// <summary>
        /// Loads a debtor by account code. It returns null when no row matches the filters, and a
        /// Debtor with only DebtorError set when the main query throws. Later lookups for delivery
        /// address, payments, invoices, terms and ageing run outside the try, so their exceptions
        /// reach the caller. useUDFs is not consulted, and UserDefField is always set empty.
        /// </summary>
        public Debtor getDebtor(String debtorID, Boolean includeBlocked, Boolean emailRequired, Boolean useUDFs)
        {
            string sql = "";
            int dcLink = 0;

            Debtor debtor = new Debtor();

            // The Fax1 column is read as Mobile and Fax2 as Fax. Missing text fields become empty
            // strings, and a missing category becomes '000'.
            sql = @"SELECT Client.DCLink, Client.Account AS Code, ISNULL(Client.Name,'-') AS Description, ISNULL(CliClass.Code, '000') AS Category, ISNULL(Client.AutoDisc, 0) AS DocDiscount, Client.iClassID, 
                             ISNULL(Client.Post1,'') AS Postal1, ISNULL(Client.Post2,'') AS Postal2, 
                             ISNULL(Client.Post3,'') AS Postal3, ISNULL(Client.Post4,'') AS Postal4, ISNULL(Client.PostPC,'') as PostPC, ISNULL(Client.Telephone,'') as Telephone, 
                             ISNULL(Client.Fax1,'') AS Mobile, ISNULL(Client.Fax2,'') AS Fax, 
                             ISNULL(Client.Contact_Person,'') As ContactName, Client.EMail As EmailAddress, ISNULL(Client.AccountTerms, 0) As CustomerTerms, ISNULL(Client.Credit_Limit, 0) As CreditLimit, 
                             ISNULL(SalesRep.Code, '') AS Salesperson, ISNULL(Client.BFOpenType, 0) as OpenItem, ISNULL(Client.On_Hold, 0) AS On_Hold, 
                             ISNULL(Client.iARPriceListNameID, 0) AS PriceList, ISNULL(Client.CT, 1) as ChargeTax, Currency.CurrencyCode, isnull(Client.CashDebtor, 0) AS CashDebtor, 
                             ISNULL(Physical1,'') as Physical1, ISNULL(Physical2,'') as Physical2, ISNULL(Physical3,'') as Physical3, ISNULL(Physical4,'') as Physical4, ISNULL(Physical5,'') as Physical5, ISNULL(PhysicalPC,'') as PhysicalPC, 
                             ISNULL(Client.Tax_Number,'') As TaxReference
                        FROM Client WITH (NOLOCK) 
                        LEFT OUTER JOIN CliClass WITH (NOLOCK) ON Client.iClassID = CliClass.IdCliClass 
                        LEFT OUTER JOIN SalesRep WITH (NOLOCK) ON SalesRep.idSalesRep = Client.RepID 
                        LEFT OUTER JOIN Currency WITH (NOLOCK) ON iCurrencyID = CurrencyLink 
                        WHERE Account = @debtorID";

            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("debtorID", debtorID),
            };

            // The optional filters are appended before the ORDER BY, which is added only when the
            // query runs.
            if (emailRequired)
            {
                sql += " AND Email LIKE '%@%'";
            }
            if (!includeBlocked)
            {
                sql += " AND On_Hold = 0";
            }

            DataTable as_ret;

            try
            {
                as_ret = EvoDataAccessor.getData(sql + " ORDER BY Client.Account", prpar);
            }
            catch (Exception ex)
            {
                debtor.DebtorError = ex.Message;
                return debtor;
            }

            DataRow r;

            if (as_ret.Rows.Count > 0)
            {
                r = as_ret.Rows[0];
            }
            else
            {
                return null;
            }

            dcLink = Convert.ToInt32(r["DCLink"]);


            // Looks up the debtor's default delivery address; when none exists, r2 stays null and
            // the physical address fields are used instead.
            string sql2 = "SELECT * FROM _etblDelAddress WITH (NOLOCK) WHERE bDefault = 1 AND iAccountID = @dcLink";
            prpar = new List<GenericParameter>
            {
              new GenericParameter("dcLink", dcLink),
            };
            DataTable as_ret2 = EvoDataAccessor.getData(sql2, prpar);

            DataRow r2;

            if (as_ret2.Rows.Count > 0)
                r2 = as_ret2.Rows[0];
            else
                r2 = null;

            debtor.DebtorID = r["Code"].ToString();
            debtor.Description = r["Description"].ToString();
            debtor.DebtorError = "";
            debtor.TaxReference = r["TaxReference"].ToString();
            debtor.Category = r["Category"].ToString();
            debtor.PriceList = Convert.ToInt32(r["PriceList"]);

            debtor.Postal1 = r["Postal1"].ToString();
            debtor.Postal2 = r["Postal2"].ToString();
            debtor.Postal3 = r["Postal3"].ToString();
            debtor.Postal4 = r["Postal4"].ToString();
            debtor.Postal5 = r["PostPC"].ToString();
            debtor.Telephone = r["Telephone"].ToString();
            debtor.Fax = r["Fax"].ToString();
            debtor.Mobile = r["Mobile"].ToString();
            debtor.EmailAddress = r["EMailAddress"].ToString();

            // Cash debtors cannot pay on account, so AllowAccountPayments is the inverse of
            // CashDebtor.
            if (Convert.ToBoolean(r["CashDebtor"]))
                debtor.AllowAccountPayments = false;
            else
                debtor.AllowAccountPayments = true;

            if (r["CurrencyCode"].ToString() == "0")
                debtor.CurrencyCode = ""; //default home currency
            else
                debtor.CurrencyCode = r["CurrencyCode"].ToString();
            
            debtor.SalesPerson = r["SalesPerson"].ToString();

            // A default delivery address takes precedence over the physical address, and only that
            // path sets DeliveryAddressID.
            if (r2 != null)
            {
                debtor.Delivery1 = r2["cDelAddress1"].ToString();
                debtor.Delivery2 = r2["cDelAddress2"].ToString();
                debtor.Delivery3 = r2["cDelAddress3"].ToString();
                debtor.Delivery4 = r2["cDelAddress4"].ToString();
                debtor.Delivery5 = r2["cDelAddress5"].ToString();
                debtor.DeliveryPC = r2["cDelAddressPC"].ToString();
                debtor.ContactName = r2["cDelContact1"].ToString();
                debtor.DeliveryAddressID = r2["idDelAddress"].ToString();
            }
            else
            {
                debtor.Delivery1 = r["Physical1"].ToString();
                debtor.Delivery2 = r["Physical2"].ToString();
                debtor.Delivery3 = r["Physical3"].ToString();
                debtor.Delivery4 = r["Physical4"].ToString();
                debtor.Delivery5 = r["Physical5"].ToString();
                debtor.DeliveryPC = r["PhysicalPC"].ToString();
                debtor.ContactName = r["ContactName"].ToString();
            }

            debtor.CreditLimit = Convert.ToDouble(r["CreditLimit"]);

            // BFOpenType 1 maps to statement type "B"; any other value, including 0, maps to "O".
            if (r["OpenItem"].ToString() == "1")
            {
                debtor.StatementType = "B";
            }
            else
            {
                debtor.StatementType = "O";
            }

            debtor.Blocked = Convert.ToBoolean(r["On_Hold"]);
                        
            // When ChargeTax is 0, the debtor's VAT code is the no-charge tax rate code from
            // CliDef; when it is anything else, the code is "00".
            if (r["ChargeTax"].ToString() == "0")
            {
                string taxStockCleanupSQL = @"
SELECT TaxRate.Code AS TaxCodeDef 
FROM TaxRate 
INNER JOIN CliDef ON TaxRate.idTaxRate = CliDef.iTaxRateIdNoCharge
";
                string vatCode = EvoDataAccessor.getSingle(taxStockCleanupSQL).ToString();
                debtor.VatCode = vatCode;
            }
            else
            {
                debtor.VatCode = "00";
            }

            // With auto discount on, the debtor's own AutoDisc is used. Otherwise the discount
            // comes from the class discount matrix at column ypos 1, in the row given by the
            // class's DiscMtrxRow.
            if (getAutoDiscount())
            {
                debtor.DocDiscount = Convert.ToDouble(r["DocDiscount"]);
            }        
            else
            {
                // A DBNull iClassID turns into an empty string through ToString, which gives a
                // discount of 0 without any lookup.
                if (string.IsNullOrEmpty(r["iClassID"].ToString()))
                {
                    debtor.DocDiscount = 0;
                }
                else
                {
                    int classID = Convert.ToInt32( r["iClassID"].ToString());
                    debtor.DocDiscount = Convert.ToDouble(EvoDataAccessor.getSingle("SELECT Percentage FROM cliclass  WITH (NOLOCK) INNER JOIN drdiscmx ON discmtrxrow = xpos and ypos = 1 WHERE idCliClass = @classID",
                        new List<GenericParameter>()
                            {
                                new GenericParameter("classID", classID),
                            }));
                }
            }

            // Finds receipts ('CBAR') newest first; only the first row is used.
            string lastPaySQL = "SELECT PostAR.AccountLink, PostAR.TxDate, PostAR.Credit, Client.Account FROM PostAR WITH (NOLOCK) " +
                                 "INNER JOIN Client WITH (NOLOCK) ON PostAR.AccountLink = Client.DCLink " +
                                 "WHERE (PostAR.Id = 'CBAR')  AND Client.Account = @debtorID ORDER BY PostAR.TxDate DESC";
            prpar = new List<GenericParameter>
            {
              new GenericParameter("debtorID", debtorID),
            };
            DataTable as_ret3 = EvoDataAccessor.getData(lastPaySQL, prpar);
            if (as_ret3.Rows.Count > 0)
            {
                debtor.LastPayAmt = Convert.ToDouble(as_ret3.Rows[0]["Credit"]) * -1; //Switch polarity
                // LastPayDate and LastInvDate stay null when the debtor has no matching postings.
                debtor.LastPayDate = Convert.ToDateTime(as_ret3.Rows[0]["TxDate"]);
            }
            else
            {
                debtor.LastPayAmt = 0;
                debtor.LastPayDate = null;
            }

            //Get last invoice details
            string InvSQL =
@"
SELECT AccountLink, Debit AS LastInvAmt, TxDate AS LastInvDate 
FROM PostAR WITH (NOLOCK) 
WHERE (Id = 'Inv') 
AND AccountLink = @dcLink 
ORDER BY TxDate DESC
";
            prpar = new List<GenericParameter>
            {
              new GenericParameter("dcLink", dcLink),
            };
            DataTable as_ret4 = EvoDataAccessor.getData(InvSQL, prpar);
            if (as_ret4.Rows.Count > 0)
            {
                debtor.LastInvAmt = Convert.ToDouble(as_ret4.Rows[0]["LastInvAmt"]);
                debtor.LastInvDate = Convert.ToDateTime(as_ret4.Rows[0]["LastInvDate"]);
            }
            else
            {
                debtor.LastInvAmt = 0;
                debtor.LastInvDate = null;
            }

            // Only the first terms row by iTermID is used. It holds the descriptions in columns
            // cTermDesc1, cTermDesc2 and so on.
            string termsSQL = "SELECT * FROM _etblTerms WITH (NOLOCK) Order By iTermID ASC";
            DataTable as_ret5 = EvoDataAccessor.getData(termsSQL);

            DataRow termsRow;
            if (as_ret5.Rows.Count > 0)
                termsRow = as_ret5.Rows[0];
            else
                termsRow = null;

            if (r["CustomerTerms"] == null)
                debtor.CustomerTerms = "1";
            else
            {
                if (termsRow != null)
                {
                    // The stored term index is zero-based and the columns are one-based. For
                    // example, AccountTerms 0 reads cTermDesc1 and 2 reads cTermDesc3. Negative
                    // values fall back to cTermDesc1.
                    int x = Convert.ToInt32(r["CustomerTerms"]);
                    if (x + 1 < 1)
                        debtor.CustomerTerms = termsRow["cTermDesc1"].ToString();
                    else
                        debtor.CustomerTerms = termsRow["cTermDesc" + (x + 1)].ToString();
                }
                else
                {
                    debtor.CustomerTerms = "";
                }
            }

            // Runs the accessor's stored procedure for this account before the aged-balance query,
            // outside any try block.
            EvoDataAccessor.executeStoredProc(dcLink);

            // Ages the account as at the server's current date; the function returns the buckets
            // Age1 to Age7.
            string ageSQL = "SELECT * FROM _efnAgedPostARBalancesSum (GetDate(), @dcLink)";
            prpar = new List<GenericParameter>
            {                                                                        
              new GenericParameter("dcLink", dcLink),                                                                                   
            };
            DataTable as_ret6 = EvoDataAccessor.getData(ageSQL, prpar);

            if (as_ret6.Rows.Count > 0)
            {
                // Age1 to Age7 map in order to Current, 30, 60, 90, 120, 150 and 180 days.
                debtor.Current = Convert.ToDouble(as_ret6.Rows[0]["Age1"]);
                debtor.ThirtyDays = Convert.ToDouble(as_ret6.Rows[0]["Age2"]);
                debtor.SixtyDays = Convert.ToDouble(as_ret6.Rows[0]["Age3"]);
                debtor.NinetyDays = Convert.ToDouble(as_ret6.Rows[0]["Age4"]);

                debtor.One20Days = Convert.ToDouble(as_ret6.Rows[0]["Age5"]);
                debtor.One50Days = Convert.ToDouble(as_ret6.Rows[0]["Age6"]);
                debtor.One80Days = Convert.ToDouble(as_ret6.Rows[0]["Age7"]);
            }
            else
            {
                debtor.Current = 0;
                debtor.ThirtyDays = 0;
                debtor.SixtyDays = 0;
                debtor.NinetyDays = 0;
                debtor.One20Days = 0;
                debtor.One50Days = 0;
                debtor.One80Days = 0;
            }

            debtor.UserDefField = "";
            return debtor;
        }

        /// <summary>
        /// Left join, so a class with no matrix entry at column ypos 1 still appears, with
        /// Percentage 0.
        /// </summary>
        public System.Data.DataTable getDebtorGroups()
        {
            string sql = "SELECT CliClass.Code as Category, CliClass.Description, ISNULL(DrDiscMx.Percentage, 0) AS Percentage, Xpos, Ypos FROM CliClass WITH (NOLOCK) LEFT OUTER JOIN DrDiscMx ON CliClass.DiscMtrxRow = XPos AND YPos = 1";
            DataTable retData = EvoDataAccessor.getData(sql);
            return retData;
        }

        /// <summary>
        /// Returns every delivery address for the account, the default one included.
        /// getDeliveryAddresses below excludes it.
        /// </summary>
        public System.Data.DataTable getAdditionalAddresses(string debtorID)
        {
            string sql = "SELECT c.Account AS Number, v.idDelAddress AS AddressCode, v.cDelAddress1 AS Address1, v.cDelAddress2 AS Address2, v.cDelAddress3 AS Address3, v.cDelAddress4 AS Address4, v.cDelAddress5 AS Address5, v.cDelContact1 AS Contact, v.cEmail AS Email, v.cDelTelephone1 as Telephone FROM _evDelAddressFull v INNER JOIN Client c ON v.iAccountID = c.DCLink " +
            " Where (c.Account = @debtorID)";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("debtorID", debtorID),
            };
            DataTable retData = EvoDataAccessor.getData(sql, prpar);
            return retData;
        }

        /// <summary>
        /// Returns an empty string when no client has this account code, so callers that convert
        /// the result to a number must handle "".
        /// </summary>
        private string getDCLink(string debtorID)
        {
            string sql = "SELECT DCLink FROM Client WITH (NOLOCK) WHERE Account =  @debtorID";
            object dcLink = null;
            List<GenericParameter> prpar = new List<GenericParameter>
            {
                new GenericParameter("debtorID", debtorID),
            };
            dcLink = EvoDataAccessor.getSingle(sql, prpar);

            if (dcLink == null)
            {
                return "";
            }
            else
            {
                return dcLink.ToString();
            }
        }

        /// <summary>
        /// Reverse of getDCLink: maps a DCLink back to the account code.
        /// </summary>
        private string getDebtorID(string dcLink)
        {
            string sql = "SELECT Account FROM Client WITH (NOLOCK) WHERE DCLink = @dcLink";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("dcLink", dcLink),
            };
            return EvoDataAccessor.getSingle(sql, prpar).ToString();
        }

        /// <summary>
        /// Cash-sale customers are those with AccountTerms = 0, ordered by account.
        /// </summary>
        public System.Data.DataTable getCashSalesCustomers()
        {
            string sql = "SELECT Account AS Code, Name AS Description FROM Client WITH (NOLOCK) WHERE AccountTerms = 0 ORDER BY Account";
            return EvoDataAccessor.getData(sql);
        }

        /// <summary>
        /// Writes customer edits back. It first updates either the default delivery address or the
        /// client's physical address, then always updates the client's postal and contact fields.
        /// It returns "success" or the exception message.
        /// </summary>
        public string updateDebtorDetails(ChangedCustomers debt)
        {
            double dcLink = Convert.ToDouble(getDCLink(debt.DebtorID));

            string sql, sql2;

            List<GenericParameter> prpar;

            string countText = "SELECT count(*) FROM _etblDelAddress WITH (NOLOCK) WHERE iAccountID = @dcLink AND bDefault = 1";
            prpar = new List<GenericParameter>
            {
              new GenericParameter("dcLink", dcLink),
            };                       
            int csCheck = Convert.ToInt32(EvoDataAccessor.getSingle(countText, prpar));

            // A default delivery address exists, so the shipping fields go there, and the client's
            // physical address is left unchanged.
            if (csCheck != 0)
            {
                sql =
@"UPDATE _etblDelAddress SET cDelAddress1 = @del1, cDelAddress2 = @del2, 
                                cDelAddress3 = @del3, cDelAddress4 = @del4, cDelAddress5 = @del5,
                                cDelContact1 = @contact1, cDelTelephone1 = @phone,
                                cDelCellular = @cell WHERE iAccountID = @dcLink AND bDefault = 1";
                prpar = new List<GenericParameter>
                {
                  new GenericParameter("del1", debt.ShippingAddress1.SafeSubString(0, 30)),
                  new GenericParameter("del2", debt.ShippingAddress2.SafeSubString(0, 30)),
                  new GenericParameter("del3", debt.ShippingCity.SafeSubString(0,30)),
                  new GenericParameter("del4", debt.ShippingStateProvince.SafeSubString(0,30)),
                  new GenericParameter("del5", debt.ShippingPostalCode.SafeSubString(0,15)),
                  new GenericParameter("contact1", debt.ShippingContact.SafeSubString(0, 30)),
                  new GenericParameter("phone", debt.ShippingContactNumber.SafeSubString(0, 25)),
                  new GenericParameter("cell", debt.ShippingContactNumber2.SafeSubString(0, 25)),
                  new GenericParameter("dcLink", dcLink),
                };
            }
            else
            {
                // Without a default delivery address, the contact and address lines go into the
                // client's physical address instead.
                sql =
@"UPDATE Client SET Contact_Person = @contact, Physical1 = @phys1, Physical2 = @phys2, 
                                Physical3 = @phys3, Physical4 = @phys4, PhysicalPC = @physPC WHERE Account = @debtorID";
                prpar = new List<GenericParameter>
                {                   
                  new GenericParameter("contact", debt.ContactName.SafeSubString(0, 30)),
                  new GenericParameter("phys1", debt.AddressLine1.SafeSubString(0, 40)),
                  new GenericParameter("phys2", debt.AddressLine2.SafeSubString(0, 40)),
                  new GenericParameter("phys3", debt.City.SafeSubString(0, 40)),
                  new GenericParameter("phys4", debt.StateProvince.SafeSubString(0, 40)),
                  new GenericParameter("physPC", debt.PostalCode.SafeSubString(0, 40)),
                  new GenericParameter("debtorID", debt.DebtorID),
                };
            }

            // Runs in both cases after the first update. Post1 to Post4 and PostPC are filled from
            // the shipping fields of the change record.
            sql2 =
@"UPDATE Client SET Addressee = @contact, Telephone = @phone, Fax1 = @fax, Post1 = @post1,
                        Post2 = @post2, Post3 = @post3, PostPC = @postPC, Post4 = @post4, Tax_Number = @taxNum
                        WHERE Account = @debtorID";
            List<GenericParameter> prpar2 = new List<GenericParameter>
            {
              new GenericParameter("contact", debt.ContactName.SafeSubString(0, 30)),
              new GenericParameter("phone", debt.ContactNumber.SafeSubString(0, 25)),
              new GenericParameter("fax", debt.ContactNumber2.SafeSubString(0, 25)),
              new GenericParameter("post1", debt.ShippingAddress1.SafeSubString(0, 30)),
              new GenericParameter("post2", debt.ShippingAddress2.SafeSubString(0, 30)),
              new GenericParameter("post3", debt.ShippingCity.SafeSubString(0, 30)),
              new GenericParameter("post4", debt.ShippingStateProvince.SafeSubString(0, 30)),
              new GenericParameter("postPC", debt.ShippingPostalCode.SafeSubString(0, 15)),
              new GenericParameter("taxNum", debt.TaxReference.SafeSubString(0, 15)),
              new GenericParameter("debtorID", debt.DebtorID),
            };
            // The two updates run one after the other, and the method returns "success" only if
            // both complete; the first exception's message is returned as is.
            try
            {
                EvoDataAccessor.execute(sql, prpar);
                EvoDataAccessor.execute(sql2, prpar2);
                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Create a new debtor and add to Evolution from a web order.
        /// </summary>
        /// <param name="orderDetails">The order node from the xml file to read the debtor details from.</param>
        /// <param name="priceList">The global price list defined in Integrator profile.</param>
        /// <returns></returns>
        public string addNewDebtor(XmlNode orderDetails, int priceList, int branchID, string custGroup)
        {
            // An existing client with the same email address wins: its account code is returned
            // and nothing is inserted. Every attribute read here must be present, because a
            // missing attribute makes the indexer return null and .Value throws.
            string debtorID = customerAlreadyExists(orderDetails.Attributes["EMailAddress"].Value);
            
            if (debtorID == "")
            {
                String newAccountName, accName;
                int cliClass = 0;
                // The company name is preferred. If it cleans down to two characters or fewer, the
                // billing contact's name is used instead; an empty company name goes straight to
                // the contact name.
                if (orderDetails.Attributes["CustomerCompanyName"].Value != "")
                {
                    accName = orderDetails.Attributes["CustomerCompanyName"].Value;
                    newAccountName = GenericFunctions.cleanString(accName);
                    if (newAccountName.Length <= 2)
                    {
                        accName = orderDetails.Attributes["BillingContactName"].Value;
                        newAccountName = GenericFunctions.cleanString(accName);
                    }
                }
                else
                {
                    accName = GenericFunctions.cleanString(orderDetails.Attributes["BillingContactName"].Value);
                    newAccountName = GenericFunctions.cleanString(orderDetails.Attributes["BillingContactName"].Value);
                }
                // generateDebtorID takes the first AutoAlphaLength characters of this name, so the
                // cleaned name must be at least that long or Substring throws.
                debtorID = generateDebtorID(newAccountName);
                // An unknown group code gives class 0.
                cliClass = getIDCliClass(custGroup);
  
                string sql = "INSERT INTO Client (Account, Name, Contact_Person, Physical1, Physical2, Physical3, Physical4, Physical5, PhysicalPC, ";
                sql += "Addressee, Post1, Post2, Post3, Post4, Post5, PostPC, Telephone, Telephone2, On_hold, BFOpenType, email, ";
                sql += "CashDebtor, dTimeStamp, cAccDescription, iArPriceListNameID, CT, iClassID";
                // Schemas at version 749 or above carry a branch column. The column list and the
                // VALUES list must grow in step, which the matching check further down does.
                if (_dbVersion >= 749)
                {
                    sql += ", Client_iBranchID";
                }
                sql += ") VALUES(";
                string dateAdded = DateTime.Now.ToString("dd MMM yyyy");

                // Values are positional against the column list above. The literals set On_hold 0,
                // BFOpenType 1, CashDebtor 0, dTimeStamp to server time and CT 1. The values list
                // is left open so the branch value can be added and then closed.
                sql +=  " @debtorID, @accName, @ShippingContactName, @shipAddr1, @shipAddr2, @shipCity, @shipProv, @shipCountry, @shipPC, "+
                        "@ShipContactName, @BillingAddr1, @BillingAddr2, @BillingCity, @BillingProv, @BillingCountry, @BillingPC, @ContactNumber, "+ 
                        "@ContactNumber2, 0, 1, @email, 0, GetDate(), @company, @priceList, 1, @cliClass";


                List<GenericParameter> newDebtorParams = new List<GenericParameter>
                {
                  new GenericParameter("debtorID", debtorID),
                  new GenericParameter("accName", accName),
                  new GenericParameter("ShippingContactName", orderDetails.Attributes["ShippingContactName"].Value.SafeSubString(0, 30)),
                  new GenericParameter("ShipAddr1", orderDetails.Attributes["ShippingAddressLine1"].Value.SafeSubString(0, 40)),
                  new GenericParameter("ShipAddr2", orderDetails.Attributes["ShippingAddressLine2"].Value.SafeSubString(0, 40)),
                  new GenericParameter("ShipCity", orderDetails.Attributes["ShippingCity"].Value.SafeSubString(0, 40)),
                  new GenericParameter("ShipProv", orderDetails.Attributes["ShippingStateProvinceName"].Value.SafeSubString(0, 40)),
                  new GenericParameter("ShipCountry", orderDetails.Attributes["ShippingCountryCode"].Value.SafeSubString(0, 15)),
                  new GenericParameter("ShipPC", orderDetails.Attributes["ShippingPostalCode"].Value.SafeSubString(0, 15)),
                  new GenericParameter("ShipContactName", orderDetails.Attributes["ShippingContactName"].Value.SafeSubString(0, 30)),
                  new GenericParameter("BillingAddr1", orderDetails.Attributes["BillingAddressLine1"].Value.SafeSubString(0, 40)),
                  new GenericParameter("BillingAddr2", orderDetails.Attributes["BillingAddressLine2"].Value.SafeSubString(0, 40)),
                  new GenericParameter("BillingCity", orderDetails.Attributes["BillingCity"].Value.SafeSubString(0, 40)),
                  new GenericParameter("BillingProv", orderDetails.Attributes["BillingStateProvinceName"].Value.SafeSubString(0,40)),
                  new GenericParameter("BillingCountry", orderDetails.Attributes["BillingCountryCode"].Value.SafeSubString(0, 15)),
                  new GenericParameter("BillingPC", orderDetails.Attributes["BillingPostalCode"].Value.SafeSubString(0, 15)),
                  new GenericParameter("ContactNumber", orderDetails.Attributes["ContactNumber"].Value.SafeSubString(0, 25)),
                  new GenericParameter("ContactNumber2", orderDetails.Attributes["ContactNumber2"].Value.SafeSubString(0, 25)),
                  new GenericParameter("email", orderDetails.Attributes["EMailAddress"].Value.SafeSubString(0, 60)),
                  new GenericParameter("company", orderDetails.Attributes["CustomerCompanyName"].Value.SafeSubString(0, 80)),
                  new GenericParameter("priceList", priceList),
                  new GenericParameter("cliClass", cliClass),
                };
                // Completes the VALUES list and closes it in both branches; without this the
                // statement would not parse.
                if (_dbVersion >= 749)
                {
                    sql += ", " + branchID + ")";                                                 
                    newDebtorParams.Add(new GenericParameter("branchID", branchID));
                }
                else
                {
                    sql += ")";
                }
  
                EvoDataAccessor.execute(sql, newDebtorParams);
            }
            return debtorID;
        }

        /// <summary>
        /// Returns the class id for a code, or 0 when none matches.
        /// </summary>
        public int getIDCliClass(string classCode)
        {
            string sql = "SELECT IDCliClass FROM CliClass WHERE Code = @classCode";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("classCode", classCode),
            };
            object id = EvoDataAccessor.getSingle(sql, prpar);

            if (id == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(id);
            }
        }
        /// <summary>
        /// An unknown account reports false, as if not on hold.
        /// </summary>
        public Boolean accountOnHold(String debtorID)
        {
            string sql = "SELECT On_Hold FROM Client WHERE Account = @debtorID";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("debtorID", debtorID),
            };
            object onHold = EvoDataAccessor.getSingle(sql, prpar);

            if (onHold == null)
            {
                return false;
            }
            else
            {
                return Convert.ToBoolean(onHold);
            }
        }

        /// <summary>
        /// Builds the next account code from the client defaults. For example, with AutoLength 7
        /// and AutoAlphaLength 3, "Acme Trading" gives prefix "ACM" and a 4-digit number. If the
        /// highest existing ACM account is "ACM0012", its last 4 characters "0012" become 12, and
        /// the result is "ACM0013".
        /// </summary>
        public string generateDebtorID(string newAccountName)
        {
            int autoLength;
            int autoAlphaLength;
            int autoNumLength;
            string accStart;

            string sql = "SELECT autolength, autoalphalength FROM clidef";

            DataTable as_ret = EvoDataAccessor.getData(sql);
            // These are unboxing casts, so the columns must come back as int or the cast throws.
            autoLength = (int)as_ret.Rows[0]["AutoLength"];
            autoAlphaLength = (int)as_ret.Rows[0]["AutoAlphaLength"];
            autoNumLength = autoLength - autoAlphaLength;

            accStart = newAccountName.Substring(0, autoAlphaLength).ToUpper();

            int newNum;
            string newNum2;

            // The suffix length is put into the SQL text as a number, and the prefix is bound as a
            // parameter. MAX compares as text, so the highest account in string order supplies the
            // suffix.
            sql = "SELECT Right(Max(Account), " + autoNumLength + ") as LastVal FROM Client where Account like @accStart + '%'";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("accStart", accStart),
            };
            object lastValC = EvoDataAccessor.getSingle(sql, prpar);

            // A missing or non-numeric suffix restarts numbering at 1, which gives "ACM0001" in
            // the example above.
            if (lastValC != null)
            {
                if (GenericFunctions.isNumber(lastValC))
                    newNum = Convert.ToInt32(lastValC) + 1;
                else
                    newNum = 1;
            }
            else
            {
                newNum = 1;
            }

            // PadLeft never truncates, so going past the width lengthens the code. For example,
            // 9999 + 1 with width 4 gives "ACM10000".
            newNum2 = accStart + newNum.ToString().PadLeft(autoNumLength, '0');

            return newNum2;
        }

        /// <summary>
        /// Returns the account of a client whose Email matches exactly, or "" when none does.
        /// </summary>
        public string customerAlreadyExists(string email)
        {
            string sql = "SELECT Account FROM Client WHERE Email = @email";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("email", email),
            };
            object accID = EvoDataAccessor.getSingle(sql, prpar);

            if (accID == null)
                return "";
            else
                return accID.ToString();
        }

        /// <summary>
        /// Returns a Code and Description list for a lookup screen. When table is "Product", it
        /// searches stock items; any other value searches clients. All optional filters are added
        /// with AND before the final ORDER BY.
        /// </summary>
        public System.Data.DataTable getFilteredItems(string table, string warehouse, 
            string filter, Boolean blockedCust, Boolean emailRequired, Boolean multipleDesc, 
            string selectedDesc, string groupCode, bool onlyStatementCustomers = false)
        {
            List<GenericParameter> whParams = new List<GenericParameter>();
            if (table == "Product")
            {
                string sql = "";
                string descrTest = "";
                if (multipleDesc)
                {
                    descrTest = "StkItem.Description_1 + ' | ' + StkItem.Description_2 + ' | ' + StkItem.Description_3 + ' | ' as Description ";
                }
                else
                {
                    descrTest = string.Format("StkItem.{0} AS Description ", string.IsNullOrEmpty(selectedDesc) ? "Description_1" : selectedDesc);
                }
                if (warehouse == "" || warehouse == "<None>")
                {
                    // Without a warehouse, only non-warehouse items (WhseItem = 0) are listed.
                    sql = "SELECT Code, " + descrTest + "FROM StkItem WHERE StkItem.ItemActive = 1 and StkItem.WhseItem = 0";

                }
                else
                {
                    int whID = Convert.ToInt32(getWarehouseID(warehouse));
                    // Newer schemas list warehouse items that have a detail row in the chosen
                    // warehouse.
                    if (_dbVersion > 2287)
                    {
                        sql = "SELECT StkItem.Code, " + descrTest + @"
FROM StkItem 
inner join _etblStockDetails det on stkitem.StockLink = det.StockID and det.WhseID = @warehouse
WHERE StkItem.ItemActive = 1 
and StkItem.WhseItem = 1";
                    }
                    else
                    {
                        // Older schemas left-join WhseStk without filtering on the join, so every
                        // active item is listed whatever the warehouse.
                        sql = "SELECT StkItem.Code, " + descrTest +
                        "FROM StkItem LEFT OUTER JOIN WhseStk ON WhseStk.WHStockLink = StkItem.StockLink and WhseStk.WHWhseID = @warehouse WHERE StkItem.ItemActive = 1";
                    }
                    whParams.Add(new GenericParameter("warehouse", whID));
                }

                // The group filter is skipped by the literal "None". This differs from the
                // "<None>" sentinel used for warehouses.
                if (groupCode != "None")
                {
                    sql += " AND StkItem.ItemGroup = @grpCode ";
                    whParams.Add(new GenericParameter("grpCode", groupCode));
                }

                if (filter != "")
                {
                    // Prefix match. For example, "AB" lists codes starting with AB; a % or _ typed
                    // in the filter acts as a LIKE wildcard.
                    sql += " AND StkItem.Code LIKE @filter + '%'";
                    whParams.Add(new GenericParameter("filter", filter));
                }

                // Above version 1861, only items flagged bSyncToSOT are listed.
                if (_dbVersion > 1861)
                {
                    sql += " AND bSyncToSOT = 1"; 
                }
                sql += " ORDER BY StkItem.Code";
                
                return EvoDataAccessor.getData(sql, whParams);
            }
            else
            {
                string sql = "";

                if (emailRequired)
                {
                    // Requires an @ somewhere in the email, which is the same test getDebtor uses.
                    sql = @"SELECT Account AS Code, Name AS Description FROM Client WITH (NOLOCK) WHERE (EMail LIKE '%@%')  ";
                }
                else
                {
                    // WHERE 1 = 1 lets every later clause begin with AND whatever filters apply.
                    sql = @"SELECT Account AS Code, Name AS Description FROM Client WITH (NOLOCK) WHERE 1 = 1";
                }

                if (!blockedCust)
                {
                    sql += " AND (On_Hold = 0)";
                }

                // Above version 1816, statement-only listing keeps Customer Zone clients.
                // Otherwise, above version 2287, clients with either Customer Zone or online tools
                // enabled are kept. For example, at version 1800 with onlyStatementCustomers true,
                // neither filter applies.
                if (onlyStatementCustomers && _dbVersion > 1816)
                {// encorparete for Web Update
                    sql += " AND bCustomerZoneEnabled = 1";
                }
                else
                {
                    if (_dbVersion > 2287)
                    {  // CZ or QOT Web updated
                        sql += " AND (bCustomerZoneEnabled = 1 OR bOnlineToolsEnabled = 1) ";
                    }
                }
              

                if (filter != "")
                {
                    sql += " AND Account LIKE @filter + '%'";
                    whParams.Add(new GenericParameter("filter", filter));
                }

                sql += " ORDER BY Account";
                return EvoDataAccessor.getData(sql, whParams);
            }
        } 
        
        /// <summary>
        /// Returns "0" for no warehouse, the WhseLink as text when found, and "1" when the code is
        /// unknown or its link is empty. Callers convert the result with Convert.ToInt32.
        /// </summary>
        private string getWarehouseID(string warehouseCode)
        {
            if (warehouseCode == "" || warehouseCode == "<None>")
            {
                return "0";
            }
            else
            {
                string sql = "SELECT WhseLink FROM WhseMst WITH (NOLOCK) WHERE Code = @warehouse";
                List<GenericParameter> whParams = new List<GenericParameter>
                {
                    new GenericParameter("warehouse", warehouseCode),
                };
                object whID = EvoDataAccessor.getSingle(sql, whParams);

                if (whID == null)
                {
                    return "1";
                }
                else if (whID.ToString() == "")
                {
                    return "1";
                }
                else
                {
                    return whID.ToString();
                }
            }
        }  

        /// <summary>
        /// Returns 0 for warehouse 0, for a missing row and for a DBNull branch.
        /// </summary>
        private int getWarehouseBranchID(int whID)
        {
            if (whID == 0)
            {
                return 0;
            }
            else
            {
                string sql = "SELECT ISNULL(WhseMst_iBranchID, 0) AS WhseMst_iBranchID FROM WhseMst WITH (NOLOCK) WHERE [WhseLink] = @warehouse";
                List<GenericParameter> whParams = new List<GenericParameter>
                {
                    new GenericParameter("warehouse", whID),
                };
                object branchID = EvoDataAccessor.getSingle(sql, whParams);

                if (branchID == null || branchID == DBNull.Value )
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(branchID);
                
            }
        }

        public System.Data.DataTable getSalesReps()
        {
            // Lists every sales rep code and name.
            string sql = "SELECT Code AS SalesRepCode, Name AS Description FROM SalesRep WITH (NOLOCK) ";
            return EvoDataAccessor.getData(sql);
        }

        public System.Data.DataTable getStores()
        {
            // Lists every warehouse code and name.
            string sql = "SELECT Code as StoreCode, Name as StoreDescription FROM WhseMst WITH (NOLOCK)";
            return EvoDataAccessor.getData(sql);
        }

        /// <summary>
        /// An empty taxCode lists every rate and passes a null parameter list to the accessor;
        /// otherwise the result is filtered to that one code.
        /// </summary>
        public System.Data.DataTable getTax(string taxCode)
        {
            List<GenericParameter> whParams = null;
            string sql = "SELECT Code as TaxCode, Description, TaxRate as Rate, idTaxRate FROM TaxRate";
            if (taxCode != "")
            {
                sql += " WHERE Code = @tCode";
                 whParams = new List<GenericParameter>
                {
                    new GenericParameter("tCode", taxCode),
                };
            }

            return EvoDataAccessor.getData(sql, whParams);
        }

        public System.Data.DataTable getDeliveryAddresses(string debtorID)
        {
            // Lists only non-default delivery addresses, together with the client's postal and
            // contact fields.
            string sql = @"SELECT _etblDelAddress.idDelAddress, Client.Account, _etblDelAddress.cEmail, Client.Contact_Person, Client.Post1, Client.Post2, Client.Post3, Client.Post4, Client.PostPC, Client.Telephone, Client.Fax1,
                           _etblDelAddress.cDelContact1, _etblDelAddress.cDelAddress1, _etblDelAddress.cDelAddress2, _etblDelAddress.cDelAddress3, _etblDelAddress.cDelAddress4, _etblDelAddress.cDelAddressPC, _etblDelAddress.cDelTelephone1, _etblDelAddress.cDelCellular
                           FROM _etblDelAddress WITH (NOLOCK) 
                           INNER JOIN Client WITH (NOLOCK) ON Client.DCLink = _etblDelAddress.iAccountID 
                           WHERE _etblDelAddress.bDefault <> 1
                           AND Client.Account = @debtorID";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("debtorID", debtorID),
            };
            return EvoDataAccessor.getData(sql, prpar);
        }

        /// <summary>
        /// Returns the delivery methods with a placeholder row added in front, so a picker can
        /// offer no method.
        /// </summary>
        public System.Data.DataTable getDeliveryCodes()
        {
            string sql = "SELECT Counter, Method FROM DelTbl";
            DataTable delMethods = EvoDataAccessor.getData(sql);
            // The placeholder is set by column position (Counter -1, Method "<None>"), so it
            // depends on the SELECT column order.
            DataRow nullCode = delMethods.NewRow();
            nullCode[0] = -1;
            nullCode[1] = "<None>";
            delMethods.Rows.InsertAt(nullCode, 0);

            return delMethods;
        }

        public System.Data.DataTable getServiceItems(string storeCode)
        {
            // Lists active service items ordered by code.
            string sql = "SELECT [Code], Description_1 AS Description, ItemActive FROM StkItem WITH (NOLOCK)  WHERE ServiceItem = 1 AND ItemActive = 1 ORDER BY [Code]";
            return EvoDataAccessor.getData(sql);
        }

        /// <summary>
        /// Returns the rate and idTaxRate for a tax code, in that order, or two zeros when the code
        /// is unknown. importOrderFromWeb reads them by index.
        /// </summary>
        private ArrayList taxDetail(string taxCode)
        {
            ArrayList oReturn = new ArrayList(1);
            string sql = "SELECT Code as TaxCode, TaxRate as Rate, idTaxRate FROM TaxRate WHERE Code = @tCode";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("tCode", taxCode),
            };
            DataTable as_ret = EvoDataAccessor.getData(sql, prpar);

            if (as_ret.Rows.Count > 0)
            {
                oReturn.Add(as_ret.Rows[0]["Rate"]);
                oReturn.Add(as_ret.Rows[0]["idTaxRate"]);
            }
            else
            {
                oReturn.Add(0);
                oReturn.Add(0);
            }

            return oReturn;
        } // taxRate

        /// <summary>
        /// Maps a rep code to idSalesRep as a double. A null result converts to 0.
        /// </summary>
        private double getSalesRepID(object salesmancode)
        {
            string sqlStr = "SELECT idSalesRep FROM SalesRep where Code = @repCode";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("repCode", salesmancode),
            };
            object salesRepLink = EvoDataAccessor.getSingle(sqlStr, prpar);

            return Convert.ToDouble(salesRepLink);
        }

        /// <summary>
        /// Returns the head-office entity (branch 0) as one address block. Above version 1268, the
        /// tax number and registration come from the matching branch's tax defaults; otherwise they
        /// are blank. CompanyInfo1 to CompanyInfo5 are always empty columns.
        /// </summary>
        public System.Data.DataTable getCompanyDetails()
        {
            string sql = "";
            if (_dbVersion > 1268)
            {
                sql =@"
SELECT Name AS CompanyName, PhAddress1 as Address1, PhAddress2 as Address2, 
    PhAddress3  as Address3, 
    isnull(cStateDescription,'') as Address4, 
    PhPostalCode as  Address5, 
    isnull(_etblTaxDefaults.cTaxNumber, '') as TaxNumber,
    isnull(_etblTaxDefaults.cRegistration, '') as CompanyReg,
    isnull(Telephone1, '') as Tel,
    isnull(Fax, '') as Fax,
    '' as CompanyInfo1,
    '' as CompanyInfo2,
    '' as CompanyInfo3,
    '' as CompanyInfo4,
    '' as CompanyInfo5
FROM Entities WITH (NOLOCK) 
LEFT OUTER JOIN _btblState with (nolock) ON _btblState.idState = Entities.PhState
LEFT OUTER JOIN _etblTaxDefaults with (nolock) ON isnull(Entities_iBranchID, 0) = IsNull(_etblTaxDefaults_iBranchID, 0)
WHERE isnull(Entities.Entities_iBranchID, 0) = 0";      
            }
            else
            { 
                sql =@"
SELECT Name AS CompanyName, PhAddress1 as Address1, PhAddress2 as Address2, 
    PhAddress3  as Address3, 
    isnull(cStateDescription,'') as Address4, 
    PhPostalCode as  Address5, 
    '' as TaxNumber,
    '' as CompanyReg,
    isnull(Telephone1, '') as Tel,
    isnull(Fax, '') as Fax,
    '' as CompanyInfo1,
    '' as CompanyInfo2,
    '' as CompanyInfo3,
    '' as CompanyInfo4,
    '' as CompanyInfo5
FROM Entities WITH (NOLOCK) 
LEFT OUTER JOIN _btblState with (nolock) ON _btblState.idState = Entities.PhState
WHERE isnull(Entities.Entities_iBranchID, 0) = 0";
            }

            return EvoDataAccessor.getData(sql);
        }

        #region Mobile

        /// <summary>
        /// Always returns an empty table with no columns.
        /// </summary>
        public System.Data.DataTable getMobileGroups()
        {
            return new DataTable();
        }

        /// <summary>
        /// Always returns an empty table with no columns.
        /// </summary>
        public System.Data.DataTable getMobileUsers()
        {           
            return new DataTable();
        }


        #endregion

        #region Orders

        /// <summary>
        /// A sales order matches on OrderNum. A quote matches on InvNumber with OrderNum 'Quote',
        /// which is how importOrderFromWeb stores quotes.
        /// </summary>
        private bool doesOrderExist(string ordernumber, bool isSalesOrder)
        {
            string sql = "SELECT OrderNum FROM InvNum WITH (NOLOCK) ";
            if (isSalesOrder)
                sql += " WHERE OrderNum = @ordNum";
            else
                sql += " WHERE InvNumber = @ordNum AND OrderNum = 'Quote'";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("ordNum", ordernumber),
            };
            object obj = EvoDataAccessor.getSingle(sql, prpar);

            if (obj == null)
                return false;
            return true;
        }

        /// <summary>
        /// Returns [default sell unit, stocking unit, unit category] for an item. The inner join
        /// gives three zeros when the item has no sell unit or does not exist.
        /// </summary>
        private List<int> getUOMCodes(int stocklink)
        {
            string sql = "SELECT s.iUOMDefSellUnitID, s.iUOMStockingUnitID, e.iUnitCategoryID " +
                "FROM StkItem s INNER JOIN _etblUnits e ON s.iUOMDefSellUnitID = e.idUnits " +
                "WHERE s.StockLink = @stkLink";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("stkLink", stocklink),
            };
            DataTable dt = EvoDataAccessor.getData(sql, prpar);

            if (dt != null && dt.Rows.Count > 0)
            {
                return new List<int> { Convert.ToInt32(dt.Rows[0]["iUOMDefSellUnitID"]), Convert.ToInt32(dt.Rows[0]["iUOMStockingUnitID"]), 
                    Convert.ToInt32(dt.Rows[0]["iUnitCategoryID"])  };
            }
            else
            {
                return new List<int> { 0, 0, 0 };
            }
        }

        /// <summary>
        /// Builds the document number for a web order. Sales orders (or quotes treated as orders)
        /// take either the accounting counter or "WW" plus six digits; plain quotes take "WQ" plus
        /// six digits. For example, code 123 gives "WW000123". An existing number is reported as
        /// the string "present".
        /// </summary>
        public string getOrderNumber(long code, bool isSalesOrder, bool useAccDocNr, bool useQuoteAsOrder)
        {
            string orderNumber = "";

            // Uses a non-short-circuit OR; with plain bools the result is the same as ||.
            if (isSalesOrder | useQuoteAsOrder)
            {
                if (useAccDocNr)
                    orderNumber = getNextOrderQuoteNumber(isSalesOrder, useQuoteAsOrder);
                else
                    orderNumber = "WW" + string.Format("{0:000000}", code);
            }
            else
            {
                orderNumber = "WQ" + string.Format("{0:000000}", code);
            }

            if (doesOrderExist(orderNumber, isSalesOrder))
            {
                orderNumber = "present";
            }

            return orderNumber;
        }

        /// <summary>
        /// Formats the next number from the default OrdersDf counter row; Rows[0] throws if no such
        /// row exists. This method only reads NextCustNo or NextQuoteNo, and nothing in this class
        /// advances them.
        /// </summary>
        private string getNextOrderQuoteNumber(bool isSalesOrder, bool quoteAsOrder)
        {
            string counterSql = "SELECT OrderPrefix, NextCustNo, CNoPadLgth, QuotePrefix, NextQuoteNo, PadQuoteLngth, AutoCustNo " +
            "FROM OrdersDf WITH (NOLOCK) WHERE (DefaultCounter = 1) ";

            DataRow um = EvoDataAccessor.getData(counterSql).Rows[0];

            string pad = "";
            int nextNum = 0;

            if (isSalesOrder)
            {
                pad = "D" + um["CNoPadLgth"];
                nextNum = Convert.ToInt32(um["NextCustNo"]);
            }
            else
            {
                pad = "D" + um["PadQuoteLngth"];
                nextNum = Convert.ToInt32(um["NextQuoteNo"]);
            }

            // For example, OrderPrefix "SO", pad length 6 and next number 42 give format "D6",
            // producing "SO000042". The prefix comes from OrderPrefix in both branches.
            string retStr = um["OrderPrefix"] + (nextNum).ToString(pad);
            return retStr;
        }

        /// <summary>
        /// Returns the definition of one order user-defined field, restricted to fields on InvNum
        /// whose first eight characters are one of the listed prefixes.
        /// </summary>
        public System.Data.DataTable getOrderUDFDetail(string fieldName)
        {
            // can have multiple
            string sql = @"SELECT cFieldName as FieldName, cFieldDescription as Description, iFieldType as FieldType, iFieldSize as FieldSize, cTableName as TableName, bForceValue as ForceValue, cDefaultValue as DefaultValue FROM _rtblUserDict WHERE (cTableName = 'InvNum') AND (LEFT(cFieldName, 8) IN ('ucIDSOrd', 'uiIDSOrd', 'ufIDSOrd', 'udIDSOrd', 'ubIDSOrd', 'ulIDSOrd')) AND cFieldName = @fieldName";

            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("fieldName", fieldName),
            };

            DataTable dt = EvoDataAccessor.getData(sql, prpar);
            return dt;
        }

        /// <summary>
        /// Lists the names and descriptions of the order user-defined fields that match the same
        /// prefixes.
        /// </summary>
        public System.Data.DataTable getOrderUDFList()
        {
            // can have multiple
            string sql = @"SELECT cFieldName as FieldName, cFieldDescription as Description FROM _rtblUserDict WHERE (cTableName = 'InvNum') AND (LEFT(cFieldName, 8) IN ('ucIDSOrd', 'uiIDSOrd', 'ufIDSOrd', 'udIDSOrd', 'ubIDSOrd', 'ulIDSOrd'))";

            DataTable dt = EvoDataAccessor.getData(sql);
            return dt;
        }

        /// <summary>
        /// Reads whether prices are tax-inclusive; a null result defaults to inclusive.
        /// </summary>
        private bool isOrderInclusive()
        {
            string sql = "SELECT bIsInclusive FROM StDfTbl";
            object tax = EvoDataAccessor.getSingle(sql);
            if (tax != null)
            {
                return Convert.ToBoolean(tax);
            }
            else
                return true;
        }

        /// <summary>
        /// "0" means from today. The date is passed as "dd MMM yyyy" text for the server to
        /// convert.
        /// </summary>
        public System.Data.DataTable getProcessedOrderNumbers(string lastDate)
        {
            if (lastDate == "0")
            {
                lastDate = DateTime.Now.ToString("dd MMM yyyy");
            }
            // Returns the web-order numbers of documents in state 4 with the "WW" removed. For
            // example, "WW000123" comes back as "000123".
            string sql = "SELECT REPLACE(OrderNum, 'WW', '') AS ordernum FROM InvNum WHERE OrderNum LIKE 'WW%' AND DocState = 4 AND OrderDate >= @lastDate";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("lastDate", lastDate),
            };
            DataTable dt = EvoDataAccessor.getData(sql, prpar);
            return dt;
        }
        
        /// <summary>
        /// Writes one web order as a sales order (DocState 1) or a quote (DocState 2). Inside one
        /// accessor transaction, it inserts the header, gets its AutoIndex, inserts each line,
        /// raises on-sales-order quantities, then writes the totals. It returns "success", or an
        /// error text taken from a failed step or exception.
        /// </summary>
        public string importOrderFromWeb(Order order, string vatCode, string deliveryAcc,
            string warehouse, string homeCountryCode, bool isSalesOrder, bool quoteAsOrder, int accountingUser)
        {

            int docState = 0, deliveryMethod = 0;
            Double invoiceNum = 0.0;
            string oldOrderNum = "";

            Double salesRepID = 0;
            string mess1 = "";
            string mess2 = "";            
            string mess3 = "";
            string poNumber = "";
            string companyName = "";
            string dcLink = "";

            double ordTotIncl = 0;
            double ordTotTax = 0;

            try
            {
                if (isSalesOrder | quoteAsOrder)
                {
                    docState = 1; //Sales Order state
                }
                else
                {
                    // For quotes, the web number moves to InvNumber and OrderNum becomes "Quote",
                    // which doesOrderExist relies on.
                    oldOrderNum = order.OrderNumber;
                    order.OrderNumber = "Quote";
                    docState = 2; //Quotation state
                }

                mess1 = "Contact: " + order.ContactName.ToString().Replace("'", "''") + "  Tel: " + order.ContactNumber.ToString();

                if (!string.IsNullOrEmpty(order.ContactMobile.ToString()))
                    mess1 = mess1 + "; " + order.ContactMobile;
                if (!string.IsNullOrEmpty(order.EMail))
                    mess1 = mess1 + " Email: " + order.EMail;
                if (!string.IsNullOrEmpty(order.ShippingMethodDescription))
                    mess1 = mess1 + " Delivery: " + order.ShippingMethodDescription;

                // Splits a long message into two 255-character chunks. For example, a
                // 600-character message keeps characters 0 to 254 and 255 to 509, and the rest is
                // not stored.
                if (order.Message.Length > 255)
                {
                    mess2 = order.Message.SafeSubString(0, 255);
                    mess3 = order.Message.SafeSubString(255, 255);
                }
                else
                {
                    mess2 = order.Message;
                }

                // An unknown warehouse code resolves to id 1 and "<None>" to 0; the lines and
                // stock updates below use this id.
                int whID = Convert.ToInt32(getWarehouseID(warehouse));

                int warehouseBranchID = getWarehouseBranchID(whID);

                poNumber = order.PurchaseNumber ?? "";

                if (!String.IsNullOrEmpty(order.RepCode))
                    salesRepID = getSalesRepID(order.RepCode);
                else
                    salesRepID = 0;

                if (!string.IsNullOrEmpty(order.CompanyName))
                    companyName = order.CompanyName.Replace("'", "''");

                // An unknown customer code gives "" here, which is bound as the AccountID
                // parameter.
                dcLink = getDCLink(order.CustomerCode);

                bool taxInclusive = isOrderInclusive();

                List<GenericParameter> prpar = new List<GenericParameter>();
 
                // Starts the accessor's transaction; the line, quantity and total writes below go
                // through executeTransaction.
                EvoDataAccessor.createTransaction();

                // The VALUES list below is positional, so adding or removing a column here needs
                // the matching change there.
                string sql = @"INSERT INTO InvNum (DocType, DocVersion, DocState, InvNumber, AccountID, Description, InvDate, DeliveryDate, TaxInclusive, OrderDate, DueDate, Email_Sent, Address1, Address2, Address3, Address4, Address5, Address6, PAddress1, PAddress2, PAddress3, PAddress4, PAddress5, PAddress6, DelMethodID, DocRepID, OrderNum, InvDisc, Message1, Message2, Message3, ProjectID, GrvSplitFixedCost, OrderStatusID, OrderPriorityID, ExtOrderNum,bUseFixedPrices, cAccountName";
                if (_dbVersion>=749)
                {
                    sql += ", InvNum_iBranchID";
                }
                sql += @") VALUES (4, 1, @docState, @invoiceID, @dcLink, 'Sales Order', @orderDate , @orderDate2 , @isInclusive, @orderDate3, @orderDate4,
                                1, @addr1, @addr2, @city, @postCode, @prov, @homeCountry, @billAddr1, @billAddr2, @billCity, @billPostCode, @billProv, @billCountry, 
                                @delMethod, @salesRep, @orderNum2, 0, @message1, @message2, @message3, 0, 0, 0, 4, @poNumber, 0, @companyName";

                // Quotes store the web number in InvNumber, and sales orders store 0.0. All four
                // dates are bound as "yyyy-MM-dd" text, and the due date uses RequiredDeliveryDate
                // when it is set, else the order date.
                prpar = new List<GenericParameter>
                {
                  new GenericParameter("docState", docState),
                  new GenericParameter("invoiceID", docState == 2 ? (object)oldOrderNum : invoiceNum),
                  new GenericParameter("dcLink", dcLink),
                  new GenericParameter("orderDate", string.Format("{0:yyyy-MM-dd}", order.OrderDate)),
                  new GenericParameter("orderDate2", string.Format("{0:yyyy-MM-dd}", order.OrderDate)),
                  new GenericParameter("isInclusive", taxInclusive),
                  new GenericParameter("orderDate3", string.Format("{0:yyyy-MM-dd}", order.OrderDate)),
                  new GenericParameter("orderDate4", string.Format("{0:yyyy-MM-dd}", order.RequiredDeliveryDate ?? order.OrderDate)),
                  new GenericParameter("addr1", order.Address1.SafeSubString(0, 40)),
                  new GenericParameter("addr2", order.Address2.SafeSubString(0, 40)),
                  new GenericParameter("city", order.Address3.SafeSubString(0, 40)),
                  new GenericParameter("postCode", order.Address4.SafeSubString(0, 40)),
                  new GenericParameter("prov", order.Address5.SafeSubString(0, 40)),
                  new GenericParameter("homeCountry", homeCountryCode),
                  new GenericParameter("billAddr1", order.Address1.SafeSubString(0, 40)),
                  new GenericParameter("billAddr2", order.Address2.SafeSubString(0, 40)),
                  new GenericParameter("billCity", order.Address3.SafeSubString(0, 40)),
                  new GenericParameter("billPostCode", order.Address4.SafeSubString(0, 40)),
                  new GenericParameter("billProv", order.Address5.SafeSubString(0, 40)),
                  new GenericParameter("billCountry", homeCountryCode),
                  new GenericParameter("orderNum", homeCountryCode),
                  new GenericParameter("delMethod", deliveryMethod),
                  new GenericParameter("salesRep", salesRepID),
                  new GenericParameter("orderNum2", order.OrderNumber),
                  new GenericParameter("message1", mess1.SafeSubString(0, 255)),
                  new GenericParameter("message2", mess2.SafeSubString(0, 255)),
                  new GenericParameter("message3", mess3.SafeSubString(0, 255)),
                  new GenericParameter("poNumber", poNumber),
                  new GenericParameter("companyName", companyName),
                };
                // The branch value is appended before the closing parenthesis, which is added in
                // the getSingle call below.
                if (_dbVersion >= 749)
                {
                    sql += ", @branchID"; 
                    prpar.Add(new GenericParameter("branchID", warehouseBranchID));
                }

                // Scope_Identity returns the new header's AutoIndex. A non-numeric result from the
                // accessor is taken as an error message and returned unchanged.
                object p = EvoDataAccessor.getSingle(sql + "); SELECT Scope_Identity();", prpar);

                int autoindex = -1;
                if (GenericFunctions.isNumber(p))
                    autoindex = Convert.ToInt32(p);
                else
                    return p.ToString();

                if (autoindex != -1)
                {
                    // PARTS
                    int stockLink = 0;
                    int chargeCommission = 0;
                    int lotItem = 0;
                    int serialItem = 0;
                    int warehouseItem = 0;
                    double taxRate = 0;
                    int taxID = 0;

                    double itemQty;

                    double exclPrice;
                    double inclPrice;
                    double lineTax;
                   
                    int module = 0;

                   List<int> UOMCodes;

                    ArrayList iDetails = new ArrayList();
                    ArrayList tDetails = new ArrayList();

                    string sql2;
                    // Each web line becomes one _btblInvoiceLines row linked by the header's
                    // AutoIndex.
                    foreach (OrderLine l in order.Lines)
                    {
                        iDetails = prodDetails(l.SKU);
                        tDetails = taxDetail(l.TaxCode);

                        // Reads prodDetails by index: 0 StockLink, 1 SerialItem, 2 WhseItem, 3
                        // bCommissionItem and 4 bLotItem.
                        stockLink = Convert.ToInt32(iDetails[0]);
                        serialItem = Convert.ToInt32(iDetails[1]);
                        chargeCommission = Convert.ToInt32(iDetails[3]);
                        lotItem = Convert.ToInt32(iDetails[4]);
                        warehouseItem = Convert.ToInt32(iDetails[2]);
                        taxRate = Convert.ToDouble(tDetails[0]);
                        taxID = Convert.ToInt32(tDetails[1]);

                        itemQty = Convert.ToDouble(l.Qty);
                        lineTax = Convert.ToDouble(l.Tax);

                        // The web price is tax-inclusive. For example, price 115, quantity 2 and
                        // tax 30 give inclusive 230, exclusive 200 and unit prices of 100 excl and
                        // 115 incl.
                        inclPrice = Convert.ToDouble(l.Price * (decimal)l.Qty);
                        exclPrice = inclPrice - lineTax;

                        UOMCodes = getUOMCodes(stockLink);

                        // Column and VALUES order must match one to one. The same inclusive,
                        // exclusive and tax totals fill every quantity, change, to-process and
                        // no-discount variant.
                        sql2 = "INSERT INTO _btblInvoiceLines (iInvoiceID, iOrigLineID, iGrvLineID, cDescription , fQuantity, fQtyChange, fQtyToProcess, "
                        		 + "fQtyLastProcess, fQtyProcessed, fQtyReserved , fqtyReservedChange, cLineNotes, fUnitPriceExcl , fUnitPriceIncl, fUnitCost, "
                                + "fLineDiscount, fTaxRate, bIsSerialItem ,bIsWhseItem, fAddCost,iStockCodeId,iJobID,iWarehouseID,iTaxTypeID,iPriceListNameID,"
                                + "fQuantityLineTotIncl, fQuantityLineTotExcl,fQuantityLineTotInclNoDisc,fQuantityLineTotExclNoDisc,fquantityLinetaxamount, fquantitylinetaxamountnodisc,"
                                + "fqtychangelinetotincl,fQtyChangeLineTotExcl, fQtyChangeLineTotInclNoDisc, fQtyChangeLineTotExclNoDisc, "
                                + "fQtyChangeLineTaxAmount, fQtyChangeLinetaxAmountNoDisc, fQtyToProcessLineTotIncl ,fqtytoprocesslinetotexcl,"
                                + "fqtytoprocesslinetotinclnodisc,fqtytoprocesslinetotexclnodisc ,fqtytoprocesslinetaxamount, fqtytoprocesslinetaxamountnodisc,"
                                + "iModule,bChargeCom, bIsLotItem, iLotID, iLineRepID, iUnitsOfMeasureStockingID, iUnitsOfMeasureCategoryID, iUnitsOfMeasureID";
                        // Schemas at version 1533 or above carry the "UR" quantity columns, which
                        // are added to both lists and to the parameters below.
                        if (_dbVersion >= 1533)
                        {
                            sql2 += ",fQuantityUR,fQtyChangeUR,fQtyToProcessUR, fQtyLastProcessUR, fQtyProcessedUR, fQtyReservedUR , fQtyReservedChangeUR ";
                        } sql2 += ") VALUES (@orderID, 0, 0, @itemDesc, @qty, @qtyChange,@qtyToProcess,0,0,0,0,@cLineNotes,@itemExclPrice, @itemInclPrice, 0, 0, @taxRate, "
                                       + "@serialItem, @warehouseItem,0, @stockLink,0, @warehouseID, @taxID, 1, @incl1 , @excl1 , @inclPrice2, @exclPrice2, @lineTax1, @lineTax2, "
                                       + "@inclPrice3, @exclPrice3,@inclPrice4, @exclPrice4, @lineTax3, @lineTax4, @inclPrice5, @exclPrice5, @inclPrice6, @exclPrice6, @itemTax1, "
                                       + "@itemTax2, @module, @chargeCommission, @lotItem, 0, @salesRepID, @UOMCodes1, @UOMCodes2, @UOMCodes0";
                        if (_dbVersion >= 1533)
                        { 
                            sql2 += ",@fQuantityUR,@fQtyChangeUR,@fQtyToProcessUR, @fQtyLastProcessUR, @fQtyProcessedUR, @fQtyReservedUR , @fQtyReservedChangeUR ";
                        } sql2 +=")";

                        // getUOMCodes returns [sell, stocking, category], so index 1 feeds the
                        // stocking unit, 2 the category and 0 iUnitsOfMeasureID.
                        prpar = new List<GenericParameter>
                        {
                          new GenericParameter("orderID", autoindex),
                          new GenericParameter("itemDesc", l.Description),
                          new GenericParameter("qty", itemQty),
                          new GenericParameter("qtyChange", itemQty),
                          new GenericParameter("qtyToProcess", itemQty),
                          new GenericParameter("cLineNotes", l.Message ?? ""),
                          new GenericParameter("itemExclPrice", exclPrice / itemQty),
                          new GenericParameter("itemInclPrice", inclPrice / itemQty),
                          new GenericParameter("taxRate", taxRate),
                          new GenericParameter("serialItem", serialItem),
                          new GenericParameter("warehouseItem", warehouseItem),
                          new GenericParameter("stockLink", stockLink),
                          new GenericParameter("warehouseID", whID),
                          new GenericParameter("taxID", taxID),
                          new GenericParameter("incl1", inclPrice),
                          new GenericParameter("excl1", exclPrice),
                          new GenericParameter("inclPrice2", inclPrice),
                          new GenericParameter("exclPrice2", exclPrice),
                          new GenericParameter("lineTax1 ", lineTax),
                          new GenericParameter("lineTax2 ", lineTax),
                          new GenericParameter("inclPrice3 ", inclPrice),
                          new GenericParameter("exclPrice3 ", exclPrice),
                          new GenericParameter("inclPrice4 ", inclPrice),
                          new GenericParameter("exclPrice4 ", exclPrice),
                          new GenericParameter("lineTax3 ", lineTax),
                          new GenericParameter("lineTax4 ", lineTax),
                          new GenericParameter("inclPrice5", inclPrice),
                          new GenericParameter("exclPrice5 ", exclPrice),
                          new GenericParameter("inclPrice6 ", inclPrice),
                          new GenericParameter("exclPrice6 ", exclPrice),
                          new GenericParameter("itemTax1", lineTax),
                          new GenericParameter("itemTax2", lineTax),                      
                          new GenericParameter("module", module),
                          new GenericParameter("chargeCommission", chargeCommission),
                          new GenericParameter("lotItem", lotItem),
                          new GenericParameter("salesRepID", salesRepID),
                          new GenericParameter("UOMCodes1 ", UOMCodes[1]),
                          new GenericParameter("UOMCodes2 ", UOMCodes[2]),
                          new GenericParameter("UOMCodes0", UOMCodes[0]),
                        };
                        if (_dbVersion >= 1533)
                        {
                            prpar.Add(new GenericParameter("fQuantityUR", itemQty));
                            prpar.Add(new GenericParameter("fQtyChangeUR", itemQty));
                            prpar.Add(new GenericParameter("fQtyToProcessUR", itemQty));
                            prpar.Add(new GenericParameter("fQtyLastProcessUR", 0));
                            prpar.Add(new GenericParameter("fQtyProcessedUR", 0));
                            prpar.Add(new GenericParameter("fQtyReservedUR", 0));
                            prpar.Add(new GenericParameter("fQtyReservedChangeUR", 0));
                        }

                        // A non-numeric result from the accessor is returned as the error text,
                        // and no later lines are written.
                        p = EvoDataAccessor.executeTransaction(sql2, prpar);
                        if (!GenericFunctions.isNumber(p))
                        {
                            return p.ToString();
                        }

                        // Running totals feed the header update after the loop; exclusive is
                        // derived as inclusive minus tax.
                        ordTotIncl += inclPrice;
                        ordTotTax += lineTax;

                        // added for wh qty 
                        if (_dbVersion > 2287)
                        {
                            string sql3 = "UPDATE _etblStockQtys SET QtyOnSo = (QtyOnSO + @qty) WHERE StockID = @stkLink and WhseID = @Whse";

                            prpar = new List<GenericParameter>
                            {
                                new GenericParameter("qty", itemQty),
                                new GenericParameter("stkLink", stockLink),
                                new GenericParameter("Whse", whID),
                            };
                            EvoDataAccessor.executeTransaction(sql3, prpar);

                        }
                        else
                        {
                            string sql3 = "UPDATE StkItem SET QtyOnSo = (QtyOnSO + @qty) WHERE Code = @itemCode";
                            prpar = new List<GenericParameter>
                            {
                                new GenericParameter("qty", itemQty),
                                new GenericParameter("itemCode", l.SKU),
                            };
                            EvoDataAccessor.executeTransaction(sql3, prpar);
                            // added for wh qty
                            if (warehouseItem == 1)
                            {
                                sql3 = "UPDATE WhseStk SET WHQtyOnSo = (WHQtyOnSo + @qty) WHERE WHWhseID = @whseID AND WHStockLink = @stkLink";
                                prpar = new List<GenericParameter>
                                {
                                    new GenericParameter("qty", itemQty),
                                    new GenericParameter("whseID", whID),
                                    new GenericParameter("stkLink", stockLink),
                                };
                                EvoDataAccessor.executeTransaction(sql3, prpar);
                            }
                        }
                    }

                    // update totals
                    string sql4 = "UPDATE InvNum SET OrdTotExclDEx = @OrdTotExclDEx, OrdTotTaxDEx = @OrdTotTaxDEx, OrdTotInclDEx = @OrdTotInclDEx, OrdTotExcl = @OrdTotExcl, OrdTotTax = @OrdTotTax, OrdTotIncl = @OrdTotIncl, InvTotExclDEx = @InvTotExclDEx, InvTotTaxDEX = @InvTotTaxDEX, InvTotInclDEx = @InvTotInclDEx, InvTotExcl = @InvTotExcl, InvTotTax = @InvTotTax, InvTotIncl = @InvTotIncl, DocRepID =  @DocRepID WHERE AutoIndex = @AutoIndex";
                    // For example, two lines of 230 and 115 inclusive with tax 30 and 15 give an
                    // inclusive total of 345, tax 45 and exclusive 300, written to both the order
                    // and invoice total columns.
                    prpar = new List<GenericParameter>
                    {
                      new GenericParameter("OrdTotExclDEx", (ordTotIncl - ordTotTax)),
                      new GenericParameter("OrdTotTaxDEx", ordTotTax),
                      new GenericParameter("OrdTotInclDEx", ordTotIncl),
                      new GenericParameter("OrdTotExcl", (ordTotIncl - ordTotTax)),
                      new GenericParameter("OrdTotTax", ordTotTax),
                      new GenericParameter("OrdTotIncl", ordTotIncl),
                      new GenericParameter("InvTotExclDEx", (ordTotIncl - ordTotTax)),
                      new GenericParameter("InvTotTaxDEX", ordTotTax),
                      new GenericParameter("InvTotInclDEx", ordTotIncl),
                      new GenericParameter("InvTotExcl", (ordTotIncl - ordTotTax)),
                      new GenericParameter("InvTotTax", ordTotTax),
                      new GenericParameter("InvTotIncl", ordTotIncl),
                      new GenericParameter("DocRepID", salesRepID),
                      new GenericParameter("AutoIndex", autoindex),
                    };
                    EvoDataAccessor.executeTransaction(sql4, prpar);                        
                   
                }
                else // error with adding order - abort
                {
                    return p.ToString();
                }

                // Reached only after the header, every line and the totals have been written.
                EvoDataAccessor.closeTransaction();

                return "success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// Loads every customer special-price level, then keeps rows whose product code is in
        /// products and whose upper-cased debtor code is in debtors. Codes in the debtors list must
        /// therefore be upper case to match, and product codes match exactly.
        /// </summary>
        public System.Data.DataTable getCustomerSpecialPrices(List<string> debtors, List<string> products)
        {
            string sql = @"SELECT _etblVDAR.iARAPID, _etblVDLnAR.iStockID, _etblVDLnLvlAR.IDVDLnLvl, _etblVDLnLvlAR.iVDLnID, _etblVDLnLvlAR.iLevel, _etblVDLnLvlAR.fQuantity, _etblVDLnLvlAR.fPriceDisc, _etblVDLnAR.bUseStockPrc, _etblVDLnAR.dEffDate, _etblVDLnAR.dExpDate, Client.Account as DebtorID, StkItem.Code  as prodCode FROM _etblVDLnLvlAR WITH (NOLOCK) INNER JOIN   _etblVDLnAR WITH (NOLOCK) ON _etblVDLnAR.IDVDLn = _etblVDLnLvlAR.iVDLnID INNER JOIN   _etblVDAR WITH (NOLOCK) ON _etblVDLnAR.iVDID = _etblVDAR.IDVD  Inner join Client with (nolock) on _etblVDAR.iARAPID = Client.DCLink Inner Join StkItem with (nolock) on _etblVDLnAR.iStockID = StkItem.Stocklink";

            DataTable dt = EvoDataAccessor.getData(sql);

            DataTable table = new DataTable();
            table = dt.Clone();

            string p_code = "";
            string d_code = "";

            foreach (DataRow r in dt.Rows)
            {
                p_code = r["prodCode"].ToString();
                d_code = r["DebtorID"].ToString();

                if (products.Contains(p_code) && debtors.Contains(d_code.ToUpper()))
                {
                    table.ImportRow(r);
                }
            }
            return table;
        }
        
        /// <summary>
        /// Returns group-level discount levels (iStockID = 0) that are effective at the server's
        /// current date. The query is chosen by schema version, and the rows are returned without
        /// further filtering.
        /// </summary>
        public System.Data.DataTable getGroupDiscountValues(List<string> custGroups, List<string> prodGroups)  
        {
            string sql = "";

            if (_dbVersion >= 368)
            {  
                // Newer schemas key the header to a customer class by iGroupID and expose the
                // class code as cARAPGroup.
                sql = @"SELECT *, CliClass.Code as cARAPGroup FROM CliClass, _etblVDAR H WITH (NOLOCK) INNER JOIN _etblVDLnAR L  WITH (NOLOCK) on H.IDVD = L.iVDID INNER JOIN _etblVDLnLvlAR LV on L.IDVDLn = LV.iVDLnId inner join GrpTbl with (nolock) on GrpTbl.idGrpTbl = L.iStGroupID Where (H.iGroupID <> 0) And iStockID = 0 And (dExpDate >= GETDATE() And dEffDate <= GETDATE()) And CliClass.IdCliClass = H.iGroupID";
            }
            else
            {
                // Older schemas keep the group code as text in cARAPGroup on the header.
                sql = @"SELECT * FROM _etblVDAR H WITH (NOLOCK) INNER JOIN _etblVDLnAR L  WITH (NOLOCK) on H.IDVD = L.iVDID INNER JOIN _etblVDLnLvlAR LV on L.IDVDLn = LV.iVDLnId WHERE (H.cARAPGroup <> '') AND iStockID = 0 AND (dExpDate >= GETDATE() AND dEffDate <= GETDATE())";
            }

             return EvoDataAccessor.getData(sql);
        }

      
        /// <summary>
        /// Loads customer-group prices for specific items effective now, then keeps rows whose
        /// CustomerGroup is in custGroups and whose ItemCode is in prodCodes; both comparisons are
        /// exact.
        /// </summary>
        public System.Data.DataTable getCustGroupProdPrices(List<string> custGroups, List<string> prodCodes)  
        {
            string sql = "";

            if (_dbVersion >= 368)
            {  
                sql = @"SELECT     _etblVDAR.IDVD, _etblVDAR.iARAPID, CliClass.Code AS CustomerGroup, _etblVDLnAR.iStockID, _etblVDAR.iARAPID AS StAccountID, _etblVDLnLvlAR.iVDLnID, _etblVDLnLvlAR.iLevel, _etblVDLnLvlAR.fQuantity AS Quantity, _etblVDLnLvlAR.fPriceDisc, _etblVDLnAR.bUseStockPrc, StkItem.Code as ItemCode FROM CliClass INNER JOIN _etblVDAR WITH (NOLOCK) INNER JOIN _etblVDLnAR WITH (NOLOCK) ON _etblVDAR.IDVD = _etblVDLnAR.iVDID INNER JOIN _etblVDLnLvlAR ON _etblVDLnLvlAR.iVDLnID = _etblVDLnAR.IDVDLn ON CliClass.IdCliClass = _etblVDAR.iGroupID INNER JOIN StkItem ON _etblVDLnAR.iStockID = StkItem.Stocklink WHERE     (_etblVDAR.iGroupID <> 0) AND (_etblVDLnAR.dExpDate >= GETDATE()) AND (_etblVDLnAR.iStockID <> '0') AND (_etblVDLnAR.dEffDate <= GETDATE()) ";
            }
            else
            {
                sql = @"SELECT     _etblVDAR.IDVD, _etblVDAR.iARAPID, _etblVDAR.cARAPGroup AS CustomerGroup, _etblVDLnAR.iStockID, _etblVDAR.iARAPID AS StAccountID,  _etblVDLnLvlAR.iVDLnID, _etblVDLnLvlAR.iLevel, _etblVDLnLvlAR.fQuantity AS Quantity, _etblVDLnLvlAR.fPriceDisc, _etblVDLnAR.bUseStockPrc, StkItem.Code as ItemCode FROM         _etblVDAR WITH (NOLOCK) INNER JOIN _etblVDLnAR WITH (NOLOCK) ON _etblVDAR.IDVD = _etblVDLnAR.iVDID INNER JOIN _etblVDLnLvlAR ON _etblVDLnLvlAR.iVDLnID = _etblVDLnAR.IDVDLn INNER JOIN StkItem ON _etblVDLnAR.iStockID = StkItem.Stocklink WHERE (_etblVDAR.cARAPGroup <> '') AND (_etblVDLnAR.cStockGroup <> '0') AND (_etblVDLnAR.dExpDate >= GETDATE()) AND (_etblVDLnAR.dEffDate <= GETDATE())";

            }

            DataTable dt = EvoDataAccessor.getData(sql);

            DataTable table = new DataTable();
            table = dt.Clone();
      
            foreach (DataRow r in dt.Rows)
            {
                if (custGroups.Contains(r["CustomerGroup"].ToString()) && prodCodes.Contains(r["ItemCode"].ToString()))
                {
                    table.ImportRow(r);
                }
            }
            return table;
        }

  
        /// <summary>
        /// Loads per-customer prices for stock groups effective now, then keeps rows whose
        /// StockGroup is in prodGroups and whose Account is in debtorIDs.
        /// </summary>
        public System.Data.DataTable getProdGroupCustPrices(List<string> prodGroups, List<string> debtorIDs)  
        {
            string sql = "";

            if (_dbVersion >= 368)
            {  
                sql = @"SELECT _etblVDAR.IDVD, _etblVDAR.iARAPID, grp.StGroup AS StockGroup, _etblVDAR.iARAPID AS StAccountID, _etblVDLnLvlAR.iVDLnID, _etblVDLnLvlAR.iLevel, _etblVDLnLvlAR.fQuantity AS Quantity, _etblVDLnLvlAR.fPriceDisc, _etblVDLnAR.bUseStockPrc, Client.Account FROM GrpTbl grp INNER JOIN _etblVDAR WITH (NOLOCK) INNER JOIN _etblVDLnAR WITH (NOLOCK) ON _etblVDAR.IDVD = _etblVDLnAR.iVDID INNER JOIN _etblVDLnLvlAR WITH (NOLOCK) ON _etblVDLnLvlAR.iVDLnID = _etblVDLnAR.IDVDLn ON grp.idGrpTbl = _etblVDLnAR.iStGroupID INNER JOIN Client WITH (NOLOCK) ON _etblVDAR.iARAPID = Client.DCLink WHERE (_etblVDAR.iARAPID <> '0') AND (_etblVDLnAR.dExpDate >= GETDATE()) AND (_etblVDLnAR.dEffDate <= GETDATE()) ";
            }
            else
            {
                sql = @"SELECT IDVD, iARAPID, cARAPGroup as CustomerGroup, cStockGroup as StockGroup, iARAPID as StAccountID, _etblVDLnLvlAR.iVDLnID, _etblVDLnLvlAR.iLevel, fQuantity as Quantity, fPriceDisc, bUseStockPrc, Client.Account FROM _etblVDAR WITH (NOLOCK) INNER JOIN _etblVDLnAR WITH (NOLOCK) ON _etblVDAR.IDVD = _etblVDLnAR.IVDID INNER JOIN _etblVDLnLvlAR WITH (NOLOCK) ON _etblVDLnLvlAR.iVDLnID = _etblVDLnAR.IDVDLn INNER JOIN Client WITH (NOLOCK) ON iARAPID = Client.DCLink WHERE (_etblVDAR.iARAPID <> '0') AND (_etblVDLnAR.cStockGroup <> '') AND dExpDate >= GETDATE() AND dEffDate <= GETDATE()";
            }
    
            DataTable dt = EvoDataAccessor.getData(sql);

            DataTable table = new DataTable();
            table = dt.Clone();

            foreach (DataRow r in dt.Rows)
            {
                if (prodGroups.Contains(r["StockGroup"].ToString()) && debtorIDs.Contains(r["Account"].ToString()))
                {
                    table.ImportRow(r);
                }
            }
            return table;
        }


        /// <summary>
        /// Builds statement headers for one account between two dates. Signs are adjusted per
        /// document type in the loop before each row becomes a StatementHeader.
        /// </summary>
        public List<StatementHeader> getStatementHeaders(string debtorID, DateTime dtStart, DateTime dtEnd)
        {
            DateTime startDate, endDate;

            // When both dates are MinValue, the range becomes from one month before today to
            // today. If only one is MinValue, both are used as given.
            if (dtEnd == DateTime.MinValue && dtStart == DateTime.MinValue)
            {
                endDate = DateTime.Today;
                startDate = DateTime.Today.AddMonths(-1);
            }
            else
            {
                endDate = dtEnd;
                startDate = dtStart;
            }

            // The dates are bound as "dd MMM yyyy" text, so any time of day is dropped.
            string startDateStr = startDate.ToString("dd MMM yyyy");
            string endDateStr = endDate.ToString("dd MMM yyyy");

            // DocumentType maps posting ids to readable names, and the description is used for
            // 'ARTx'. Receipts and 'ARTx' use the posting's AutoIdx as the document number, and
            // other types use the reference.
            string sql = @"
SELECT PostAR.AutoIdx, 
    CASE WHEN PostAR.Id = 'Inv' OR PostAR.Id = 'OInv' THEN 'Tax Invoice' 
		WHEN PostAR.Id = 'Crn' THEN 'Credit Note' 
		WHEN PostAR.Id = 'CBAR' THEN 'Cash Book - Receipts' 
		WHEN PostAR.Id = '10' THEN 'Customer Journal' 
		WHEN PostAR.Id = 'ARTx' THEN PostAR.Description 
		ELSE PostAR.Id END As DocumentType,  
	CASE WHEN PostAR.Id = 'CBAR' OR PostAR.Id = 'ARTx' THEN Convert(varchar(10), PostAR.AutoIDX )	 
		ELSE postAR.reference END As DocNo,
    PostAR.AccountLink, 
    PostAR.TxDate AS DDate, 
    isnull(PostAR.Debit, 0) AS Debit,
    isnull(PostAR.Credit,0) as Credit, 
    isnull(PostAR.Credit,0) as ExclAmt, 
    isnull(PostAR.Credit,0) as InclAmt, 
    isnull(PostAR.Tax_Amount,0) AS TotalTax, 
    isnull(PostAR.Outstanding,0) AS OutstandingAmt,  
    isnull(PostAR.ExtOrderNum, '') as ExtOrderNum, 
    0 as PPeriod,
    Client.DCLink, 
    isnull(Client.Account, Client.DCLink) AS CustomerCode,
    isnull(Client.Contact_Person, '') As Contact,
    isnull(Client.Telephone, '') as Telephone, 
    isnull(InvNum.DueDate, PostAR.TxDate) as DueDate,
    isnull(InvNum.Address1, '') as Address1,
    isnull(InvNum.Address2, '') as Address2,
    isnull(InvNum.Address3, '') as Address3,
    isnull(InvNum.Address4, '') as Address4,
    isnull(InvNum.Address5, '') as Address5,
    isnull(InvNum.Message1, '') as Message1,
    isnull(InvNum.Message2, '') as Message2,
    isnull(InvNum.Message3, '') as Message3
FROM PostAR WITH (NOLOCK) 
INNER JOIN Client WITH (NOLOCK) ON PostAR.AccountLink = Client.DCLink AND Client.Account = @debtorID
Left outer join InvNum with (nolock) On InvNum.AutoIndex = PostAR.InvNumKey
WHERE PostAR.TxDate >= @startDate 
AND PostAR.TxDate <= @endDate 
";
            // NEW FIELDS ARE SET IN CODE BELOW
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("startDate", startDateStr),
              new GenericParameter("endDate", endDateStr),
              new GenericParameter("debtorID", debtorID),
            };
            DataTable dt = EvoDataAccessor.getData(sql, prpar);

            List<StatementHeader> retHeaders = new List<StatementHeader>();

            string type = "";

            foreach (DataRow r in dt.Rows)
            {
                type = r["DocumentType"].ToString();

                // Every row reports period 1.
                r["PPeriod"] = 1;

                // Credits are shown as negatives. For example, a credit note with Credit 115 and
                // tax 15 gives exclusive -100, tax -15 and inclusive -115.
                if (type == "Credit Note" || type == "Payment")
                {
                    r["ExclAmt"] = (Convert.ToDouble(r["Credit"]) - Convert.ToDouble(r["TotalTax"])) * -1;
                    r["TotalTax"] = Convert.ToDouble(r["TotalTax"]) * -1;
                    r["InclAmt"] = Convert.ToDouble(r["Credit"]) * -1;
                }
                else if (type == "Cash Book - Receipts" || type == "Journal Credit")
                {
                    // A debit posting shows as positive. For example, Debit 230 with tax 30 gives
                    // exclusive 200 and inclusive 230; when Debit is 0, the credit path applies
                    // instead.
                    if (Convert.ToDouble(r["Debit"]) != 0)
                    {
                        r["ExclAmt"] = Convert.ToDouble(r["Debit"]) - Convert.ToDouble(r["TotalTax"]);
                        r["TotalTax"] = Convert.ToDouble(r["TotalTax"]);
                        r["InclAmt"] = Convert.ToDouble(r["Debit"]);
                    }
                    else if (Convert.ToDouble(r["Credit"]) != 0)
                    {
                        r["ExclAmt"] = (Convert.ToDouble(r["Credit"]) - Convert.ToDouble(r["TotalTax"])) * -1;
                        r["TotalTax"] = Convert.ToDouble(r["TotalTax"]) * -1;
                        r["InclAmt"] = Convert.ToDouble(r["Credit"]) * -1;
                    }
                }
                else
                {
                    // Other types use the same rule: a non-zero debit gives positive figures,
                    // otherwise a non-zero credit gives negatives. With both at 0, the amounts
                    // stay as selected, which is 0.
                    if (Convert.ToDouble(r["Debit"]) != 0)
                    {
                        r["ExclAmt"] = Convert.ToDouble(r["Debit"]) - Convert.ToDouble(r["TotalTax"]);
                        r["TotalTax"] = Convert.ToDouble(r["TotalTax"]);
                        r["InclAmt"] = Convert.ToDouble(r["Debit"]);
                    }
                    else if (Convert.ToDouble(r["Credit"]) != 0)
                    {
                        r["ExclAmt"] = (Convert.ToDouble(r["Credit"]) - Convert.ToDouble(r["TotalTax"])) * -1;
                        r["TotalTax"] = Convert.ToDouble(r["TotalTax"]) * -1;
                        r["InclAmt"] = Convert.ToDouble(r["Credit"]) * -1;

                    }
                }
                StatementHeader sh = new StatementHeader();
                sh.DebtorID =  r["CustomerCode"].ToString();
                sh.DocumentNumber= r["DocNo"].ToString().Trim();
                sh.DocumentDate = Convert.ToDateTime(r["DDate"]);
                sh.DocumentType = type;
                sh.ContactPerson = r["Contact"].ToString();
                sh.ContactNumber = r["Telephone"].ToString();
                sh.DueDate = Convert.ToDateTime(r["DueDate"]);
                sh.Reference = r["ExtOrderNum"].ToString();
                sh.InclTotal = Convert.ToDecimal(r["InclAmt"]);
                sh.ExclTotal = Convert.ToDecimal(r["ExclAmt"]);
                sh.TotalTax = Convert.ToDecimal(r["TotalTax"]);
                sh.Period = r["PPeriod"].ToString();
                sh.AddressLine1 = r["Address1"].ToString();
                sh.AddressLine2 = r["Address2"].ToString();
                sh.AddressLine3 = r["Address3"].ToString();
                sh.AddressLine4 = r["Address4"].ToString();
                sh.AddressLine5 = r["Address5"].ToString();
                sh.Message1 = r["Message1"].ToString();
                sh.Message2 = r["Message2"].ToString();
                sh.Message3 = r["Message3"].ToString();
                // Every header is marked with action "A".
                sh.ActionIND = "A";
                sh.OutstandingAmt =   Convert.ToDecimal(r["OutstandingAmt"]);

                retHeaders.Add(sh);
            }

            return retHeaders;
        } 	

        /// <summary>
        /// Returns the lines of one document for one account. The inner join on StkItem drops lines
        /// without a stock item, and a blank line description falls back to the item's
        /// Description_1.
        /// </summary>
        public List<StatementLine> getStatementLines(string debtorID, string headerNum)
        {
            string sql = @"
SELECT _btblInvoiceLines.IDInvoiceLines, 
    InvNumber as DocumentNumber, 
    InvDate, 
    DocType, 
    AccountID, 
    InvTotIncl,
    OrdTotIncl, 
    idInvoiceLines as lineNum, 
    IStockCodeID, 
    StkItem.Code as ProductCode, 
    Case when cDescription = '' then StkItem.Description_1 else cDescription end Description, 
    _btblInvoiceLines.fQuantity as Qty, 
    isnull(fQtyProcessedLineTotIncl, 0) as InclusivePrice, 
    isnull(fQtyProcessedLineTotExcl, 0) as ExclusivePrice, 
    isnull(fUnitPriceExcl, 0) as UnitPrice, 
    isnull(_btblInvoiceLines.fQtyProcessedLineTaxAmount, 0) AS TaxAmount, 
    _btblInvoiceLines.fLineDiscount as DiscountAmt  
FROM InvNum WITH (NOLOCK)  
INNER JOIN _btblInvoiceLines WITH (NOLOCK) ON _btblInvoiceLines.iInvoiceID = InvNum.AutoIndex  
INNER JOIN StkItem with (nolock) ON _btblInvoiceLines.iStockCodeID = StkItem.StockLink 
WHERE InvNumber = @headerNum 
AND AccountID = @dcLink
";
            List<GenericParameter> prpar = new List<GenericParameter>
            {
              new GenericParameter("headerNum", headerNum),
              new GenericParameter("dcLink", getDCLink(debtorID)),
            };
            DataTable dt = EvoDataAccessor.getData(sql, prpar);

            List<StatementLine> retLines = new List<StatementLine>();


            foreach (DataRow r in dt.Rows)
            {
                StatementLine sl = new StatementLine();
                sl.DebtorID = debtorID;
                sl.DocumentNumber = r["DocumentNumber"].ToString();
                sl.DocumentType = r["DocType"].ToString();
                sl.LineNumber = Convert.ToInt64(r["lineNum"]);
                sl.ItemCode = r["ProductCode"].ToString() ?? "";
                sl.ItemDescription = r["Description"].ToString() ?? "";
                sl.ItemQty = Convert.ToDecimal(r["Qty"]);
                // DiscountPercentage is always 0; DiscountAmt is selected but not mapped.
                sl.DiscountPercentage = 0;
                sl.TaxAmount = Convert.ToDecimal(r["TaxAmount"]);
                sl.ExclusiveAmount = Convert.ToDecimal(r["ExclusivePrice"]);
                sl.UnitPrice = Convert.ToDecimal(r["UnitPrice"]);

                retLines.Add(sl);
            }
            return retLines;
        }

        /// <summary>
        /// Always returns an empty list.
        /// </summary>
        public List<DebtorPermission> getDebtorPermission(string debtorID)
        {
            return new List<DebtorPermission>(); 
        }
        #endregion
    }
}
