/*
 * Builds a grid of tool buttons for one IToolCategory: each row is a horizontal LinearLayout
 * holding up to four ToolButtonCtrl, and all rows go into one root LinearLayout. The category can
 * be set before or after the view exists. SetCategories runs whichever step comes second, because
 * it needs both m_layout and m_category. The display density read in OnCreate sets the button
 * margins. GetToolChildAt finds a button by first matching a row on y and then asking each button
 * in that row whether it contains the point.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using log4net;
using Android.Graphics;
using ALRINOR.Renvirio.Framework;

namespace ALRINOR.Renvirio.Framework
{
    public class FragmentToolCategory : Fragment
    {
        private IToolCategory m_category;
        /// <summary>
        /// Filled in OnCreate; SetCategories reads its Density for the margins, so buttons are only
        /// built after OnCreate has run.
        /// </summary>
        private Android.Util.DisplayMetrics m_dm;
        private LinearLayout m_layout;

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public FragmentToolCategory() : base()
        {
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                // Get display metrics
                m_dm = new Android.Util.DisplayMetrics();
                this.Activity.WindowManager.DefaultDisplay.GetMetrics(m_dm);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A new root is created on every view creation; a category set earlier is applied to
            // it just below.
            m_layout = new LinearLayout(this.Activity);
            m_layout.Orientation = Android.Widget.Orientation.Vertical;
            try
            {
                if (m_category != null)
                {
                    SetCategories();
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return m_layout;
        }

        /// <summary>
        /// x and y are compared straight with the row's Top and Bottom, so they must be in
        /// m_layout's coordinate space. The first button whose IsInside is true wins, and null
        /// means no button is there. A y equal to one row's Bottom and the next row's Top matches
        /// the earlier row first.
        /// </summary>
        public View GetToolChildAt(int x, int y)
        {
     
            int numOfItems = m_layout.ChildCount;

            for (int i = 0; i < numOfItems; i++)
            {
                // Every child is a LinearLayout row, because SetCategories adds nothing else to
                // m_layout.
                LinearLayout toolLayout = m_layout.GetChildAt(i) as LinearLayout;
                if (y >= toolLayout.Top && y <= toolLayout.Bottom)
                {
                    int buttonCount = toolLayout.ChildCount;
                    for (int j = 0; j < buttonCount; j++)
                    {
                        ToolButtonCtrl btnTool = toolLayout.GetChildAt(j) as ToolButtonCtrl;
                        if (btnTool.IsInside(x, y))
                        {
                            return btnTool;
                        }
                    }
                }
            }
            
            return null;
        }
        //PARAM: set category
        public IToolCategory Category
        {
            set
            {
                m_category = value;
                // If the view doesn't exist yet, OnCreateView builds the rows later from
                // m_category.
                if (m_layout != null)
                {
                    SetCategories();
                }
            }
        }
        private void SetCategories()
        {
            m_layout.RemoveAllViews();
            // Number of rows is the tool count divided by four, rounded up. For example, 10 tools
            // gives rows 2, remainder 2, so 3 rows of 4, 4 and 2. With 8 tools remainder is 0 and there
            // are 2 full rows; with 0 tools no rows are added.
            int rows = m_category.NumberOfTools / 4;
            int remainder = m_category.NumberOfTools % 4;
            if (remainder != 0) rows++;
            for (int i = 0; i < rows; i++)
            {

                LinearLayout layoutParent = new LinearLayout(this.Activity);
                layoutParent.Orientation = Android.Widget.Orientation.Horizontal;
                m_layout.AddView(layoutParent);
                // The row is added first because AddView gives it default LayoutParams; before
                // that LayoutParameters would be null and the cast could not be used.
                LinearLayout.LayoutParams l1 = layoutParent.LayoutParameters as LinearLayout.LayoutParams;
                l1.Width = ViewGroup.LayoutParams.MatchParent;
                l1.Height = ViewGroup.LayoutParams.WrapContent;
                layoutParent.LayoutParameters = l1;
                int columns = 4;
                // Only the last row is short, and only when the count isn't a multiple of four.
                if (i == rows - 1 && remainder != 0) columns = remainder;
                for (int j = 0; j < columns; j++)
                {
                    ToolButtonCtrl button = new ToolButtonCtrl(this.Activity);
                    // Flat tool index is column plus four per row. For example, row 2, column 1
                    // gives 9.
                    button.Tool = m_category.GetTool(j + i * 4);
                    layoutParent.AddView(button);

                    l1 = button.LayoutParameters as LinearLayout.LayoutParams;
                    // 5 dp in pixels; at density 2.0 each side gets a 10 px margin.
                    int mar = (int)(5 * m_dm.Density);
                    l1.TopMargin = l1.RightMargin = l1.BottomMargin = l1.LeftMargin = mar;

                }
            }
        }

    }
}
