using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Grid
{
	/***
	 * \ingroup Grid
	\brief Content represents the logical rows of a grid.

	***/

	public class Content
		: IDisposable
	{
		/// <summary>
		/// Subscribers get no arguments and must query the content again to see what changed.
		/// </summary>
		public delegate void OnContentChangedHandler();
		
		public Content()
		{
		}
		
		/// <summary>
		/// The base content has no sort, so it returns an empty sort expression.
		/// </summary>
		public virtual string getSort()
		{
			return "";
		}
		
		public virtual string getFilter()
		{
			return "";
		}
		
		public virtual void setSort( string sort )
		{
		}
		
		public virtual void setFilter( string filter )
		{
		}
		
		/// <summary>
		/// The base version ignores hintIdx. A subclass can use it as a starting guess to find the
		/// row faster.
		/// </summary>
		public virtual int getIdxFromId( int id, int hintIdx )
		{
			return getIdxFromId( id );
		}
		
		/// <summary>
		/// The base class stores no rows. Any subclass that maps ids to indices must override this.
		/// </summary>
		public virtual int getIdxFromId( int id )
		{
			throw new Exception("Grid::Content::getIdxFromId : Function not yet implemented.");
		}
		
		/// <summary>
		/// By default an id and its index are the same number.
		/// </summary>
		public virtual int getIdFromIdx( int idx )
		{
			return idx;
		}
		
		public virtual int count()
		{
			return 0;
		}
		public virtual Row getRow( int idx )
		{
			throw new Exception("Grid::Content::getRow : Function not yet implemented.");
		}
		
		public virtual void setRow( int id, Row row )
		{
			throw new Exception("Grid::Content::setRow : Function not yet implemented.");
		}
		
		public virtual void removeRow( int id )
		{
			throw new Exception("Grid::Content::removeRow : Function not yet implemented.");
		}
		
		public virtual int addRow( Row row )
		{
			throw new Exception("Grid::Content::addRow : Function not yet implemented.");
		}
		
		public virtual string getString( int idx )
		{
			return "";
		}
		
		///```refresh``` makes the content update itself.
		public virtual void refresh()
		{
		}
		
		/// <summary>
		/// -1 means no row matches str.
		/// </summary>
		public virtual int findMatch( string str )
		{
			return -1;
		}
		
		
		/*! If there is an change in the Content, a subscribed Grid will receive notice of the change
		 if it subscribed to it. As this can be expensive if large amount of current data is affected by the change, the Grid can use this variable to consider the change within blocks of this specified size (not yet in use)
		 \param blockSizeHint : size of the blocks that Grid will consider		
		 */
		public virtual void setBlockSizeHint( int blockSizeHint ) { }



		public event OnContentChangedHandler OnContentChanged;
		/// <summary>
		/// The handler is copied to a local so that an unsubscribe between the null check and the
		/// call cannot leave a null delegate.
		/// </summary>
		protected void raise_OnContentChanged()
		{
			var handler = OnContentChanged;
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// Public counterpart of raise_OnContentChanged, so code outside a subclass can trigger the
		/// notification.
		/// </summary>
		public void RaiseContentChanged()
		{
			var handler = OnContentChanged;
			if (handler != null)
			{
				handler();
			}
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// true comes from Dispose() and runs Free; false runs only FreeUnmanaged.
			if (disposing)
			{
				Free();
			}
			else
			{
				FreeUnmanaged();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize( this );
		}
		
		private void Free()
		{
		}
		
		private void FreeUnmanaged()
		{
		}
		
	}
}
