/*
 * An order header kept in public fields: date, customer, type, delivery and payment texts,
 * representative and footer, plus a list of items. orderId always reads 0 and orderNo always reads
 * an empty string, and neither has a setter. Dispose follows the standard pattern, but cleanup
 * does nothing.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Erp
{
    public class Order : IDisposable
    {
        public int orderId { get { return 0; } }
        public DateTime orderDate;
        public int custId;
        public int type;
        public String orderNo { get { return ""; } }
        public String deliveryTime;
        public String packing;
        public String dispatchType;
        public int representativeId;
        public String footer;
        public String paymentNote;
        private ArrayList itemArray;

        /// <summary>
        /// The getter creates an empty ArrayList on first read, so readers never get null. A setter
        /// given null stores it, and the next read then replaces it with a new empty list.
        /// </summary>
        public ArrayList items
        {
            get
            {
                if (itemArray == null)
                {
                    itemArray = new ArrayList();
                }
                return itemArray;
            }
            set
            {
                itemArray = value;
            }
        }


        public Order()
        {
        }


        private void cleanup()
        {
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                cleanup();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
