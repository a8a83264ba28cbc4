/*
 * Holds one recorded pair: a customer id string reached through get/set methods and a product id
 * property.
 */
namespace ProductModels
{
    class ProductEntry
    {


        #region Class Member Methods

        public string GetCustomerId()
        {
            return customerId;
        }
        public void SetCustomerId(string customerID)
        {
            customerId = customerID;
        }
        public int ProductID
        {
            get { return productId; }
            set { productId = value; }
        }
        string customerId;
        int productId;
        #endregion

    }
}
