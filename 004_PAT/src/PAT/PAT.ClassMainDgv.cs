/*
 * A DataGridView that paints status icons into chosen cells and supplies cell values on demand
 * from cache objects. ActualView picks the path. In the device view, the paint handler draws
 * due-date and e-mail icons and greys out hidden devices, and the value handler reads the device
 * and last-measurement caches. In the inspections view, it draws a plus or minus result icon and
 * reads the inspection cache. Header painting marks the sort column, whose direction
 * SetColumnDESCEND keeps in ColumnDescend, and column widths go to the settings once
 * DataGridViewIsDone is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using PAT.Dane;

namespace PAT
{
    class ClassMainDgv : DataGridView
    {

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Chooses both the painting branch and the cache that CellValueNeeded reads. Any other
        /// view gets no icons and no values.
        /// </summary>
        internal Views ActualView;
        internal bool ColumnDescend;
        internal InspectionDataCacheHandler InspectionCache;
        internal DeviceDataCacheHandler DeviceCache;
        internal LastMeasurementResultDataCacheHandler LastMeasurementCache;
        /// <summary>
        /// Until this is set, width changes are not saved, so widths applied while the grid is
        /// being built stay out of the settings.
        /// </summary>
        internal bool DataGridViewIsDone = false;
        private ImageList Icons;
        /// <summary>
        /// The column whose header gets the sort icon. SetColumnDESCEND compares against it but
        /// does not assign it.
        /// </summary>
        internal string lastSelectedColumnName = "NAZ_DataKolejnegoBadania";

        /// <summary>
        /// The icon list must hold the keys "up", "down", "after", "upcoming", "email", "PLUS" and
        /// "MINUS", because the drawing methods look them up by name.
        /// </summary>
        public ClassMainDgv(ImageList IconsList)
        {
            
            this.CellPainting += new DataGridViewCellPaintingEventHandler(this.onDgv_CellPainting);
            this.CellValueNeeded += new DataGridViewCellValueEventHandler(this.onDgv_CellValueNeeded);
            this.DataError += new DataGridViewDataErrorEventHandler(this.onDgv_DataError);
            this.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.onDgv_ColumnWidthChanged);

            Icons = IconsList;
        }


        internal void SetColumnDESCEND(string ColumnName)
        {
            SetColumnDESCEND(ColumnName, true);
        }

        /// <summary>
        /// Choosing the same column again flips the direction when reverseOrder is true, and any
        /// other column starts ascending. Example: with last column A and ColumnDescend false,
        /// calls with A, A and then B give true, false, false.
        /// </summary>
        internal void SetColumnDESCEND(string ColumnName, bool reverseOrder)
        {
            if (ColumnName == lastSelectedColumnName)
            {   if (reverseOrder)
                { 
                ColumnDescend = !ColumnDescend;
                }
            }
            if (ColumnName != lastSelectedColumnName)
            {
                ColumnDescend = false;
            }
        }

        void onDgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // These locals only feed the helpers' ref and out parameters, so their starting values
            // act as defaults. SymbolString "false" gives the minus icon when no result can be
            // read, and the white KolorZnakuPomiaru becomes the gradient's start colour.
            Rectangle Rectangle;
            Color Color1 = Color.Black;
            LinearGradientBrush brush;
            DateTime termin;
            Image Icon = null;
            int InspectionTimeSpan;
            int CellBoundMinusValue=0;
            string SymbolString = "false";
            int Offset;
            Color KolorZnakuPomiaru = Color.White;
            

            string columnName = string.Empty;
            // The row header column has index -1, so its name stays empty.
            if (e.ColumnIndex >= 0)
                columnName = ((DataGridView)sender).Columns[e.ColumnIndex].Name;

            if (ActualView == Dane.Views.DeviceView)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (columnName.Length > 0 && columnName == "Image")
                    {
                        DrawDeviceExpirationDateImage(e, ref Color1, ref Icon, ref CellBoundMinusValue, ref KolorZnakuPomiaru, out Rectangle,out brush,out termin,out InspectionTimeSpan) ;
                    }
                    else if (columnName.Length > 0 && columnName == "NAZ_EmailDate")
                    {
                        SymbolString = GetEmailCellValue(e);

                        DrawEmailImage(e, ref Color1, ref Icon, ref CellBoundMinusValue, ref SymbolString, ref KolorZnakuPomiaru, out Rectangle,out brush,out Offset);

                        SetMailCellTooltip(e);
                    }
                    else if (Rows[e.RowIndex].Cells["NAZ_DeviceIsHidden"].Value.ToString() == true.ToString())
                    {
                        Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Gray;
                    }

                    

                }

            }
            else if (ActualView == Views.InspectionsView)
            {
                // The result column is picked by position 8, not by name, so changing the column
                // order changes which column gets the icon.
                if (e.ColumnIndex == 8
                    && e.RowIndex >= 0
                    && ActualView == Views.InspectionsView)
                {

                    DrawMeasurementResultImage(e, ref Color1, ref Icon, ref CellBoundMinusValue, ref SymbolString, ref KolorZnakuPomiaru, out Rectangle, out brush, out Offset);
                }
            }


            // RowIndex -1 is the header row. The ribbon style is painted first, then the sort
            // icon. This handler marks the event handled only when the grid has rows.
            if (e.RowIndex == -1)
            {
                ProgramVisualStyle.CellPaintingRibbon(sender, e);

                if (Rows.Count > 0)
                {
                    // The sort column is located by name through row 0, which needs at least one
                    // row; that is why the Rows.Count check comes first.
                    if (Rows[0].Cells[lastSelectedColumnName].ColumnIndex == e.ColumnIndex)
                        Rectangle= DrawColumnSortOrderImage(e, ref Icon);
                    e.Handled = true;
                }
            }
        }

        private Rectangle DrawColumnSortOrderImage(DataGridViewCellPaintingEventArgs e, ref Image icon)
        {
            if (ColumnDescend == true)
                icon = Icons.Images["up"];

            if (ColumnDescend == false)
                icon = Icons.Images["down"];


            Rectangle rect;
            Rectangle cellBound = e.CellBounds;

            // Places the icon 2 px inside the right edge and centres it vertically. For a cell at
            // X 100, width 80 and height 20 with a 16×16 icon, it lands at X 162, Y top + 2. Only
            // Left and Top are used for drawing.
            rect = new Rectangle(cellBound.X + e.CellBounds.Width - (icon.Width + 2),
            e.CellBounds.Y + (e.CellBounds.Height - icon.Height) / 2,
                e.CellBounds.Width + e.CellBounds.X + (e.CellBounds.Width -
                    (icon.Width + 2)), e.CellBounds.Height + (e.CellBounds.Height -
                    icon.Height) / 2);

            e.Graphics.DrawImage(icon, rect.Left, rect.Top);
            return rect;
        }

        /// <summary>
        /// Returns the e-mail date text, or an empty string when the cell is null or reading it
        /// fails; failures are logged. DrawEmailImage treats an empty result as "no mail recorded".
        /// </summary>
        private string GetEmailCellValue(DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (Rows[e.RowIndex].Cells["NAZ_EmailDate"].Value != null)
                    return Rows[e.RowIndex].Cells["NAZ_EmailDate"].Value.ToString();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Paints the due-date column: a horizontal gradient, an overdue or upcoming icon and grid
        /// lines, then marks the cell handled so the grid draws nothing else. The caller passes its
        /// Color1 as Color2 and its white sign colour as Color1, so an unselected cell fades from
        /// white to KolorRamka1, and a selected one from white to the selection colour.
        /// </summary>
        private void DrawDeviceExpirationDateImage(DataGridViewCellPaintingEventArgs e,
            ref Color Color2, ref Image Icon, ref int CellBoundMinusValue, ref Color Color1,
            out Rectangle Rectangle, out LinearGradientBrush LGBrush,
            out DateTime termin, out int InspectionTimeSpan)
        {
            e.AdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
            // For rows after the first, the rectangle starts 1 px higher. Together with the X - 1
            // shift, it also starts 1 px left of the cell.
            if (e.RowIndex != 0)
                CellBoundMinusValue = -1;


            Rectangle = new Rectangle(e.CellBounds.X - 1, e.CellBounds.Y + CellBoundMinusValue,
                                                   e.CellBounds.Width, e.CellBounds.Height);

            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                Color2 = DefaultCellStyle.SelectionBackColor;
                Color1 = Color.White;
            }
            if ((e.State & DataGridViewElementStates.Selected) != DataGridViewElementStates.Selected)
            {
                Color2 = ProgramVisualStyle.KolorRamka1;
            }


            LGBrush = new LinearGradientBrush(Rectangle,
                                               Color1, Color2,
                                               LinearGradientMode.Horizontal);

            e.Graphics.FillRectangle(LGBrush, Rectangle);
            
            termin = new DateTime();
            // If the date does not parse, termin stays at DateTime's minimum, which gives a large
            // negative span and the overdue icon.
            DateTime.TryParse(Rows[e.RowIndex].Cells["NAZ_DataKolejnegoBadania"].Value.ToString(), out termin);
            // Counts whole calendar days, so today is 0 and yesterday -1. With DaysBeforeRemind at
            // 14, a date 10 days ahead gets "upcoming" and one 20 days ahead gets no icon.
            InspectionTimeSpan = (termin.Date - DateTime.Now.Date).Days;

            if (InspectionTimeSpan < 0)
                Icon = Icons.Images["after"];

            if (InspectionTimeSpan >= 0
                && InspectionTimeSpan <= Program.Settings.DaysBeforeRemind)
                Icon = Icons.Images["upcoming"];

            // Grid lines are drawn only when an icon is shown. Row 0 gets only its right edge, and
            // other rows get a full rectangle.
            if (Icon != null)
            {
                e.Graphics.DrawImage(Icon, Rectangle.Left + 4, Rectangle.Top + 2);

                if (e.RowIndex == 0)
                    e.Graphics.DrawLine(new Pen(GridColor, 1),
                        new Point(Rectangle.Right, Rectangle.Bottom),
                    new Point(Rectangle.Right, Rectangle.Location.Y));

                if (e.RowIndex != 0)
                    e.Graphics.DrawRectangle(new Pen(GridColor, 1), Rectangle);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Starts from the not-mailed text. When the cell holds a date, it switches to the mailed
        /// text followed by that date.
        /// </summary>
        private void SetMailCellTooltip(DataGridViewCellPaintingEventArgs e)
        {
            string MailTooltip;
            MailTooltip = MailTooltip = Program.Lang.ReadString("FrmMain", "cellMailImageTooltipNotMailed", "");

            string MailDate = Rows[e.RowIndex].Cells["NAZ_EmailDate"].Value.ToString();
            if (!String.IsNullOrEmpty(MailDate))
            {
                MailTooltip = Program.Lang.ReadString("FrmMain", "cellMailImageTooltipMailed", "") + MailDate;
            }
            Rows[e.RowIndex].Cells["NAZ_EmailDate"].ToolTipText = MailTooltip;
        }


        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ClassMainDgv
            // 
            
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The e-mail icon appears only when no mail date is recorded and DeviceExpire reports the
        /// device as overdue or due soon. When a date is present, Icon keeps the caller's null, so
        /// only the background and borders are drawn.
        /// </summary>
        private void DrawEmailImage(DataGridViewCellPaintingEventArgs e,
            ref Color Color2, ref Image Icon, ref int CellBoundMinusValue, 
            ref string SymbolString, ref Color Color1, 
            out Rectangle Rectangle, out LinearGradientBrush LGBrush, out int Offset)
        {
            if (String.IsNullOrEmpty(SymbolString))
            {
                if (DeviceExpire(e))
                    Icon = Icons.Images["email"];
                else
                    Icon = null;
            }

            // Rows after the first are widened by 1 px to the left and moved up 1 px; row 0 keeps
            // the cell's own X.
            Offset = 1;
            if (e.RowIndex == 0)
                Offset = 0;


            e.AdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
            if (e.RowIndex != 0)
                CellBoundMinusValue = -1;


            Rectangle = new Rectangle(e.CellBounds.X - Offset, e.CellBounds.Y + CellBoundMinusValue,
                                                   e.CellBounds.Width + Offset, e.CellBounds.Height);

            // Selected cells fade from the selection colour to silver, and others from the
            // caller's white to gray.
            if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                Color1 = DefaultCellStyle.SelectionBackColor;
                Color2 = Color.Silver;
            }
            if ((e.State & DataGridViewElementStates.Selected) != DataGridViewElementStates.Selected)
            {
                Color2 = Color.Gray;
            }


            LGBrush = new LinearGradientBrush(Rectangle,
                                               Color1, Color2,
                                               LinearGradientMode.Horizontal);

            e.Graphics.FillRectangle(LGBrush, Rectangle);



            if (e.RowIndex == 0)
                e.Graphics.DrawLine(new Pen(GridColor, 1),
                    new Point(Rectangle.Right, Rectangle.Bottom),
                new Point(Rectangle.Right, Rectangle.Location.Y));

            if (e.RowIndex != 0)
                e.Graphics.DrawRectangle(new Pen(GridColor, 1), Rectangle);

            // Centres the icon horizontally: a 40 px wide cell with a 16 px icon puts it 12 px
            // from the left edge.
            if (Icon != null)
                e.Graphics.DrawImage(Icon, Rectangle.Left+(Rectangle.Width-Icon.Width)/2, Rectangle.Top + 1);


            e.Handled = true;
        }

        /// <summary>
        /// Uses the same rule as the due-date icon: true when the next inspection date has passed
        /// or falls within DaysBeforeRemind days. An unparsable date counts as passed.
        /// </summary>
        private bool DeviceExpire(DataGridViewCellPaintingEventArgs e)
        {
            DateTime termin;
            termin = new DateTime();
            DateTime.TryParse(Rows[e.RowIndex].Cells["NAZ_DataKolejnegoBadania"].Value.ToString(), out termin);
            int InspectionTimeSpan = (termin.Date - DateTime.Now.Date).Days;

            if (InspectionTimeSpan < 0) return true;

            if (InspectionTimeSpan >= 0 &&
                InspectionTimeSpan <= Program.Settings.DaysBeforeRemind) return true;

            return false;
        }


        /// <summary>
        /// Uses the same background and border layout as DrawEmailImage, then draws a PLUS icon, or
        /// MINUS when POM_TF_TUZWP reads "false" in any letter case.
        /// </summary>
        private void DrawMeasurementResultImage(DataGridViewCellPaintingEventArgs e, ref Color Color2, ref Image Icon, ref int CellBoundMinusValue, ref string SymbolString, ref Color Color1, out Rectangle Rectangle, out LinearGradientBrush brush, out int Offset)
        {
            
                Offset = 1;
                if (e.RowIndex == 0)
                    Offset = 0;


                e.AdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Single;
                if (e.RowIndex != 0)
                    CellBoundMinusValue = -1;


                Rectangle = new Rectangle(e.CellBounds.X - Offset, e.CellBounds.Y + CellBoundMinusValue,
                                                       e.CellBounds.Width + Offset, e.CellBounds.Height);

                if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    Color1 = DefaultCellStyle.SelectionBackColor;
                    Color2 = Color.Silver;
                }
                if ((e.State & DataGridViewElementStates.Selected) != DataGridViewElementStates.Selected)
                {
                    Color2 = Color.Gray;
                }


                brush = new LinearGradientBrush(Rectangle,
                                                   Color1, Color2,
                                                   LinearGradientMode.Horizontal);

                e.Graphics.FillRectangle(brush, Rectangle);



                // A null value leaves the caller's "false", so such rows show MINUS. Read errors
                // are logged and have the same effect.
                try
                {
                    if (Rows[e.RowIndex].Cells["POM_TF_TUZWP"].Value != null)
                        SymbolString = Rows[e.RowIndex].Cells["POM_TF_TUZWP"].Value.ToString();
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                Icon = Icons.Images["PLUS"];

                if (SymbolString.ToLower() == "false")
                    Icon = Icons.Images["MINUS"];


                if (e.RowIndex == 0)
                    e.Graphics.DrawLine(new Pen(GridColor, 1),
                        new Point(Rectangle.Right, Rectangle.Bottom),
                    new Point(Rectangle.Right, Rectangle.Location.Y));

                if (e.RowIndex != 0)
                    e.Graphics.DrawRectangle(new Pen(GridColor, 1), Rectangle);

                e.Graphics.DrawImage(Icon, Rectangle.Left + (Rectangle.Width - Icon.Width) / 2, Rectangle.Top + 1);

                e.Handled = true;
        }

        /// <summary>
        /// Supplies values on demand. Rows beyond the cache's AssociationList get no value. In the
        /// device view, the two last-measurement columns come from LastMeasurementCache keyed by
        /// the row's NAZk_1_ID cell, and every other column comes from DeviceCache by column name
        /// and row index.
        /// </summary>
        void onDgv_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            switch (ActualView)
            {
                case Views.InspectionsView:

                    if (InspectionCache.AssociationList.Count > e.RowIndex)
                        e.Value = InspectionCache.ValueNeed(this.Columns[e.ColumnIndex].Name, e.RowIndex);
                    break;

                case Views.DeviceView:

                    if (DeviceCache.AssociationList.Count > e.RowIndex)
                    {
                        switch (Columns[e.ColumnIndex].Name)
                        {
                            case "LastMeasurementResult":
                                e.Value = LastMeasurementCache.ResultNeeded(Rows[e.RowIndex].Cells["NAZk_1_ID"].Value.ToString());
                                if (e.Value == "-")
                                    Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Salmon;

                                break;

                            case "LastMeasurementDate":
                                e.Value = LastMeasurementCache.DateNeeded(Rows[e.RowIndex].Cells["NAZk_1_ID"].Value.ToString());
                                break;

                            default:
                                e.Value = DeviceCache.ValueNeed(this.Columns[e.ColumnIndex].Name, e.RowIndex);
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Logs the cell position, the cell value and the exception.
        /// </summary>
        void onDgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Logger.LogError("Dadagridview error. Column: " + e.ColumnIndex.ToString() +
                " Row: " + e.RowIndex.ToString() +
                " Value: " + this.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());

            Logger.LogError(e.Exception);
        }

        /// <summary>
        /// Saves each new width under section NarzedziaFrmMain with key "width", skipping the Image
        /// column.
        /// </summary>
        void onDgv_ColumnWidthChanged(object sender , DataGridViewColumnEventArgs e)
        {
            if (DataGridViewIsDone)
                if (e.Column.Name != "Image")
                    Program.ColumnsSetup.WriteExString("NarzedziaFrmMain", e.Column.Name, "width", e.Column.Width.ToString());
     
        }        
    }  
}
