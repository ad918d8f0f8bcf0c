/*
 * Keeps the Server handed to the constructor and drops the reference on Dispose. Disposing twice
 * is harmless, because cleanup only sets the field to null.
 */
using System;
using System.Runtime.InteropServices;

namespace Erp
{
    public class Transfer : IDisposable
    {
        private Server server;


        public Transfer(Server server)
        {
            this.server = server;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                cleanup();
        }

        private void cleanup()
        {
            server = null;
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
