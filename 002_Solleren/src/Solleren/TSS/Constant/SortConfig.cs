/*
 * Settable holders for sort orders. SortConfig passes any array assigned to OrderList through
 * CardOrder.FillSettingName before storing it.
 */
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    public partial class OrderSetting
    {
        public OrderSetting()
        {
        }
        public int Type { get; set; }
        public string Name { get; set; }
        public bool Descending { get; set; }
    }

    public partial class SortConfig
    {
        public SortConfig()
        {
        }
        public string ProfKey { get; set; }
        private OrderSetting[] orderList;
        public OrderSetting[] OrderList
        {
            get
            {
                return orderList;
            }
            set
            {
                // This runs before the store, so the getter returns the array as that call left
                // it.
                CardOrder.FillSettingName(value);
                orderList = value;
            }
        }
    }
}
