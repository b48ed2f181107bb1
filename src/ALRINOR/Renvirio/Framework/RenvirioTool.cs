/*
 * Abstract base for map tools that holds the identity and display text passed to the constructor
 * and produces the tool icon on demand. Derived tools supply State, Init (which receives the
 * application) and Execute. The icon is decoded from the stored resource id on first access to
 * Bitmap and then cached, and an explicit Dispose recycles it.
 */
using Android.App;
using Android.Graphics;
using System;

namespace ALRINOR.Renvirio.Framework
{
    public abstract class RenvirioTool : ITool, IDisposable
    {
		#region Attributes

		/// <summary>
		/// Application.
		/// </summary>
		protected IApplication m_app;

		private Guid m_guid;

		/// <summary>
		/// Tool bitmap.
		/// </summary>
		protected Bitmap m_bmp;

		/// <summary>
		/// Tool name.
		/// </summary>
		private string m_strName;

		/// <summary>
		/// Tool category.
		/// </summary>
		private string m_strCategory;

		/// <summary>
		/// Tool description.
		/// </summary>
		protected string m_strDescription;

		/// <summary>
		/// Tool tooltip.
		/// </summary>
		protected string m_strTooltip;

		/// <summary>
		/// Bitmap id.
		/// </summary>
		private int m_nBitmapResId;

		#endregion Attributes

		#region Constructors

		/// <summary>
		/// Only stores the values and loads no resource, so constructing a tool is cheap; the
		/// bitmap id is resolved later by the Bitmap getter.
		/// </summary>
		public RenvirioTool(Guid guid, string strName, string strCategory, string strDescrption, string strTooltip, int nBitmapResId)
		{
            try
            {
                m_guid = guid;
                m_strName = strName;
                m_strCategory = strCategory;
                m_strDescription = strDescrption;
                m_strTooltip = strTooltip;
                m_nBitmapResId = nBitmapResId;
            }
            catch { }
		}

		/// <summary>
		/// The finalizer passes false, so the bitmap is not touched from the finalizer thread; only
		/// an explicit Dispose recycles it.
		/// </summary>
		~RenvirioTool()
		{
			Dispose(false);
		}

		/// <summary>
		/// Derived tools that hold their own resources override this and call the base version, so
		/// the icon is still recycled.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{  
                // Free heap bitmap
                if (m_bmp != null && !m_bmp.IsRecycled)
				{
					// Recycle frees the pixel memory, and the IsRecycled check above makes a
					// second Dispose harmless.
					m_bmp.Recycle();
				}

			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Tool unique id.
		/// </summary>
		public Guid ID
		{
			get
			{
				return m_guid;
			}
		}

		/// <summary>
		/// Tool name.
		/// </summary>
		public string Name
		{
			get
			{
				return m_strName;
			}
		}

		/// <summary>
		/// Tool category.
		/// </summary>
		public string Category
		{
			get
			{
				return m_strCategory;
			}
		}	

		/// <summary>
		/// Tool description.
		/// </summary>
		public string Description
		{
			get
			{
				return m_strDescription;
			}
		}		

		/// <summary>
		/// Tool tooltip.
		/// </summary>
		public string Tooltip
		{
			get
			{
				return m_strTooltip;
			}
		}

		/// <summary>
		/// Tool icon bitmap
		/// </summary>
		public virtual Bitmap Bitmap
		{
			get
			{
				if (m_bmp == null)
				{
                    // Decodes the resource through the application context and passes it through
                    // CreateBitmap. The result is cached in m_bmp, so later reads return the same
                    // object.
                    m_bmp = Bitmap.CreateBitmap(BitmapFactory.DecodeResource(Application.Context.Resources, m_nBitmapResId));
                }
				return m_bmp;
			}
		}
		
		/// <summary>
		/// Check if it's supported to execute the tool.
		/// </summary>
		public abstract ToolState State
		{
			get;
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Init a tool.
		/// </summary>
		/// <param name="app">Application.</param>
		public abstract void Init(IApplication app);

		/// <summary>
		/// Execute the tool.
		/// </summary>
		public abstract void Execute();

		#endregion Methods

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after the explicit cleanup stops the finalizer from running
			// another Dispose pass.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
