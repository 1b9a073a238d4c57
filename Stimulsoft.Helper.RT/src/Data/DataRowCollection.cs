/*
 * Row collection tied to one table; its AddItem and RemoveItem hooks point each row's TableParent
 * at that table or clear it.
 */
namespace Stimulsoft.Helper.RT.Data
{
    public sealed class DataRowCollection : InternalDataCollectionBase<DataRow>
    {
        private readonly DataTable _tableRoot;

        #region Methods
        protected override void AddItem(DataRow item)
        {
            item.TableParent = this._tableRoot;
        }

        protected override void RemoveItem(DataRow item)
        {
            // A removed row keeps no link to its former table.
            item.TableParent = null;
        }
        #endregion

        public DataRowCollection(DataTable dt)
        {
            _tableRoot = dt;
        }
    }
}
