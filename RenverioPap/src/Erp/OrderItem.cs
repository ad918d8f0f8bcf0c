/*
 * One order line kept in public fields: article, amount, price and sum as long, tax key and texts.
 * Dispose follows the standard pattern, and its cleanup is empty.
 */
using System;
using System.Runtime.InteropServices;

namespace Erp
{
    public class OrderItem : IDisposable
    {
        public int itemId;
        public int sortNo;
        public int articleId;
        public int amount;
        public long price;
        public long priceSum;
        public int taxkey;
        public String listname;
        public String fulltext;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                cleanup();
        }

        private void cleanup()
        {

        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
