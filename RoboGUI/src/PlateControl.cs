/*
 * Shows a plate as a grid of WellControl children, with column labels in the top panel and row
 * labels in the left panel, all sized to fit the control. Initialize takes a PlateSettings,
 * computes a square well size, builds the labels and creates one WellControl per well in row-major
 * order. Each size change recomputes and repositions them. Clicks on a well, a column label, a row
 * label or the corner picture become lists of well indices raised through EvtWellsSelected.
 * UpdateWellState repaints wells and may be called from another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RoboPropDll;

namespace RoboGUI
{
    using WellLabel = System.Windows.Forms.Label;
    using WellLabelList = System.Collections.Generic.List<System.Windows.Forms.Label>;
    using RoboGUI.Properties;


    public partial class PlateControl : UserControl
    {
        #region public interface
        /// <summary>
        /// Handlers receive the clicked wells, how they were picked and which mouse button was
        /// pressed.
        /// </summary>
        public delegate void EvtWellsSelectedEventHandler(Object Sender, EvtWellsSelectedEventArgs args);
        public class EvtWellsSelectedEventArgs : EventArgs
        {
            /// <summary>
            /// smSingle comes from a well click, smRow from a left label, smColumn from a top label
            /// and smAll from the corner picture.
            /// </summary>
            public enum enSelectionMode { smSingle = 0, smRow = 1, smColumn = 2, smAll = 3 };
            
            public EvtWellsSelectedEventArgs(List<int> wellIndices, enSelectionMode mode, MouseButtons btn)
            {
                WellIndices = wellIndices;
                this.SelectionMode = mode;
                this.PressedButton = btn;
            }
            public List<int> WellIndices { get; private set; }
            public enSelectionMode SelectionMode;
            public MouseButtons PressedButton;
        }

        /// <summary>
        /// Raised by NotifySelection from the click handlers; with no subscriber, clicks have no
        /// effect.
        /// </summary>
        [Category("Action"),
        Description("Invoked each time before wells get selected for injection with current liquid")]
        public event EvtWellsSelectedEventHandler EvtWellsSelected;

        Dictionary<int, Color> sampleColors = new Dictionary<int, Color>();
        /// <summary>
        /// Write-only. The dictionary is kept for wells that Initialize creates later and is also
        /// handed at once to every existing well, so setting it before or after Initialize both
        /// take effect.
        /// </summary>
        public Dictionary<int, Color> SampleColors
        {
            set
            {
                this.sampleColors = value;
                // forwad new colors to all well controls, which update themselves
                foreach (WellControl well in this.WellControls)
                        well.SampleColors = value;
            }
        }
  
        /// <summary>
        /// plateConfig is set first because CalcWellSize and both label builders read it. WellSizeF
        /// is reset to zero, then sized from the current control size. plate.Wells must hold at
        /// least NumRows * NumCols entries, since InitializeWells indexes it by grid position.
        /// </summary>
        public void Initialize(PlateSettings plate)
        {
            this.plateConfig = plate.Config;
            WellSizeF = new SizeF();
            CalcWellSize();
 
            InitializeLabelsTop();
            InitializeLabelsLeft();

            InitializeWells(plate.Wells, plate.WellSampleInfos);
        }

        /// <summary>
        /// Keeps plateConfig, so later size changes only recompute the well size; RePositionWells
        /// then stops because WellControls is empty.
        /// </summary>
        public void Clear()
        {
            ClearWells();
            ClearLabels();
        }
        #endregion public interface

        #region private
        //////////////////////////////////////////////////////
        // private data
        private PropPlateConfig plateConfig = null;

        // references to all WellControls
        private List<WellControl> WellControls;
  
        // references to labels at top of well control
        private List<WellLabel> LabelsTop;

        // references to labels at left of well control
        private List<WellLabel> LabelsLeft;

        // the well size is determined by the panel width and height;
        private SizeF WellSizeF;
        //////////////////////////////////////////////////////

        //////////////////////////////////////////////////////
        // construction
        public PlateControl()
        {
            InitializeComponent();
            WellControls = new List<WellControl>();
            LabelsTop = new List<WellLabel>();
            LabelsLeft = new List<WellLabel>();
        }
        //////////////////////////////////////////////////////

        //////////////////////////////////////////////////////
        // clear and construction
        private void ClearWells()
        {
            // remove and delete all child controls in the main control
            foreach (WellControl well in WellControls)
                this.Controls.Remove(well);
            WellControls.Clear();
        }

        private void ClearLabels()
        {
            // remove and delete all child controls in the panels
            foreach (WellLabel LabelTop in LabelsTop)
                panelTop.Controls.Remove(LabelTop);
            LabelsTop.Clear();

            foreach (WellLabel LabelLeft in LabelsLeft)
                panelLeft.Controls.Remove(LabelLeft);
            LabelsLeft.Clear();
        }

        private void CalcWellSize()
        {
            // calculate whether the control is limited by height or width by dividing both values 
            // by the number of rows/columns. The lower value determines the size of the wells.
            if (plateConfig != null)
            {
                // Example: a 673x446 control with 30-pixel panels and 8 rows by 12 columns gives
                // min(416/8, 643/12) = min(52, 53.58) = 52, so the wells are 52x52 and the height
                // is the limit.
                float size = Math.Min((float)(this.Height - panelTop.Height) / plateConfig.NumRows, (float)(this.Width - panelLeft.Width) / plateConfig.NumCols);
                WellSizeF.Height = size;
                WellSizeF.Width = size;
            }
        }

        // well controls and labels are added to plate control instead of panels, in order to easier move them
        // around (they should not be constrained by the panels)
        private void InitializeWells(PropWellList propWells, PropWellSampleInfos wellSampleInfos)
        {

            // remove and delete all child controls in the main control
            ClearWells();

            // The offsets skip the left and top label panels, because the wells sit directly on
            // this control.
            int LeftOffset = panelLeft.Width;
            int TopOffset = panelTop.Height;

            // Row-major order: with 12 columns, i = 13 is row 1, column 1. GetWellControl and
            // UpdateWellState rely on this order.
            for (int i = 0; i < plateConfig.NumRows * plateConfig.NumCols; i++)
            {
                int r = i / plateConfig.NumCols;
                int c = i % plateConfig.NumCols;
                // Entry i of WellList is shown at row r, column c.
                WellControl well = new WellControl(propWells.WellList[i], wellSampleInfos);
                well.SampleColors = sampleColors;
                SetWellGeometry(well, LeftOffset, TopOffset, r, c);

                well.Visible = true;
                // Clicks are taken from the well's inner WellPanel; OnWellPanelClicked finds the
                // WellControl as that panel's parent.
                well.WellPanel.MouseClick += new MouseEventHandler(OnWellPanelClicked);
                WellControls.Add(well);
                this.Controls.Add(well);
            }
        }
        #endregion private

        #region private geometry
        // reposition labels and wells according to the current size of the control
        private void RePositionWells()
        {
            // calc well sizes according to size of control
            CalcWellSize();

            // Before Initialize (plateConfig is null) and after Clear (no wells) size changes do
            // nothing.
            if (plateConfig != null && WellControls.Count > 0)
            {
                int LeftOffset = panelLeft.Width;
                int TopOffset = panelTop.Height;


                // Layout is suspended while every label and well moves and is resumed once
                // afterwards. Refresh then repaints at once. The label lists built by Initialize
                // hold exactly NumCols and NumRows entries, which the loops below index.
                this.SuspendLayout();

                // reposition labels according to current size
                for (int c = 0; c < plateConfig.NumCols; c++)
                    SetLabelTopGeometry(LabelsTop[c], LeftOffset, c);
                for (int r = 0; r < plateConfig.NumRows; r++)
                    SetLabelLeftGeometry(LabelsLeft[r], r);

                // reposition wells according to current size
                for (int i = 0; i < plateConfig.NumRows * plateConfig.NumCols; i++)
                {
                    int r = i / plateConfig.NumCols;
                    int c = i % plateConfig.NumCols;
                    WellControl well = WellControls[i];
                    SetWellGeometry(well, LeftOffset, TopOffset, r, c);
                }

                this.ResumeLayout();

                this.Refresh();
            }
        }

        private void SetWellGeometry(WellControl well, int leftOffset, int topOffset, int r, int c)
        {
            // Positions use the truncated integer size: for a size of 52.7 each well is 52 pixels
            // wide and column 2 starts at leftOffset + 104, so the fraction stays unused at the
            // right and bottom.
            well.Left = leftOffset + c * (int)WellSizeF.Width;
            well.Width = (int)WellSizeF.Width;
            well.Top = topOffset + r * (int)WellSizeF.Height;
            well.Height = (int)WellSizeF.Height;
        }

        private void SetLabelTopGeometry(WellLabel l, int leftOffset, int i)
        {
            // Top labels sit inside panelTop, so leftOffset only skips the corner square and Top
            // is 0. The font is one point smaller than the default control font, and every call
            // creates a new Font.
            l.Left = leftOffset + i * (int)WellSizeF.Width;
            l.Top = 0;
            l.Width = (int)WellSizeF.Width;
            l.Height = panelTop.Height;
            l.TextAlign = ContentAlignment.MiddleCenter;
            float FontSize = System.Windows.Forms.Control.DefaultFont.SizeInPoints;
            l.Font = new Font(l.Font.Name, FontSize-1F, l.Font.Style, l.Font.Unit);
        }

        private void SetLabelLeftGeometry(WellLabel l, int i)
        {
            // Left labels sit inside panelLeft, which already starts below panelTop, so row i
            // starts at i times the well height with no top offset.
            l.Top = i * (int)WellSizeF.Height;
            l.Left = 0;
            l.Width = panelLeft.Width - 2;
            l.Height = (int)WellSizeF.Height;
            l.TextAlign = ContentAlignment.MiddleCenter;
            float FontSize = System.Windows.Forms.Control.DefaultFont.SizeInPoints;
            l.Font = new Font(l.Font.Name, FontSize - 1F, l.Font.Style, l.Font.Unit);
        }


        private void InitializeLabelsTop()
        {
            // delete old labels
            foreach (WellLabel l in LabelsTop)
                panelTop.Controls.Remove(l);
            LabelsTop.Clear();

            // Width of the corner square, which the top labels must not cover.
            int LeftOffset = panelTopLeft.Width;

            for (int c = 0; c < plateConfig.NumCols; c++)
            {
                WellLabel l = new WellLabel();
                SetLabelTopGeometry(l, LeftOffset, c);
                l.Text = plateConfig.ColLabels[c];
                l.Tag = c; // keep track of column for selection handler
                l.MouseClick += new MouseEventHandler(OnLabelTopClicked);
                LabelsTop.Add(l);
                panelTop.Controls.Add(l);
            }
        }

        private void InitializeLabelsLeft()
        {
            // delete old labels
            foreach (WellLabel l in LabelsLeft)
                panelLeft.Controls.Remove(l);
            LabelsLeft.Clear();

            for (int r = 0; r < plateConfig.NumRows; r++)
            {
                WellLabel l = new WellLabel();
                SetLabelLeftGeometry(l, r);
                l.Tag = r; // keep track of row for selection handler
                l.MouseClick += new MouseEventHandler(OnLabelLeftClicked);
                l.Text = plateConfig.RowLabels[r];
                LabelsLeft.Add(l);
                panelLeft.Controls.Add(l);
            }
        }

        #region mouse event handling
        private WellControl GetWellControl(int row, int col)
        {
                    // Uses the same row-major position as InitializeWells: row 2, column 3 with 12
                    // columns is WellControls[27].
                    return WellControls[row * plateConfig.NumCols + col];
        }

        /// <summary>
        /// Returns each well's own Well.Index, not its list position, for the NumCols wells of one
        /// row; GetWellCol does the same for the NumRows wells of one column.
        /// </summary>
        private List<int> GetWellRow(int row)
        {
            List<int> indices = new List<int>();
            for (int col = 0; col < plateConfig.NumCols; col++)
                indices.Add(GetWellControl(row,col).Well.Index);
            return indices;
        }

        private List<int> GetWellCol(int col)
        {
            List<int> indices = new List<int>();
            for (int row = 0; row < plateConfig.NumRows; row++)
                indices.Add(GetWellControl(row, col).Well.Index);
            return indices;
        }
  
        private void OnWellPanelClicked(object sender, MouseEventArgs e)
        {
            // sender is the WellPanel hooked up in InitializeWells, and its parent is the owning
            // WellControl.
            Control c = ((Panel)sender).Parent;

            WellControl wc = c as WellControl;
            List<int> wellIndices = new List<int>();
            wellIndices.Add((wc.Well).Index);

            NotifySelection(wellIndices, EvtWellsSelectedEventArgs.enSelectionMode.smSingle, e.Button);
        }
        
        /// <summary>
        /// Wired to the corner picture; it collects every well in row-major list order.
        /// </summary>
        private void OnButtonAllClicked(object sender, MouseEventArgs e)
        {
            List<int> wellIndices = new List<int>();
            foreach (WellControl w in WellControls)
                wellIndices.Add(w.Well.Index);
            NotifySelection(wellIndices, EvtWellsSelectedEventArgs.enSelectionMode.smAll, e.Button);
        }
        private void OnLabelTopClicked(object sender, MouseEventArgs e)
        {
            // Tag holds the boxed column number stored by InitializeLabelsTop; the row handler
            // below reads the row number in the same way.
            int col = (int)((Label)sender).Tag;
            NotifySelection(GetWellCol(col), EvtWellsSelectedEventArgs.enSelectionMode.smColumn, e.Button);
        }

        private void OnLabelLeftClicked(object sender, MouseEventArgs e)
        {
            int row = (int)((Label)sender).Tag;
            NotifySelection(GetWellRow(row), EvtWellsSelectedEventArgs.enSelectionMode.smRow, e.Button);
        }

        private void NotifySelection(List<int> wellIndices, EvtWellsSelectedEventArgs.enSelectionMode mode, MouseButtons btn)
        {
            if (EvtWellsSelected != null)
            {
                EvtWellsSelected(this, new EvtWellsSelectedEventArgs(wellIndices, mode, btn));
            }
        }


        /// <summary>
        /// Used to re-enter UpdateWellState on the UI thread through Invoke, which blocks the
        /// caller until the repaint has run.
        /// </summary>
        private delegate void DelegateUpdateWellStates(List<int> wellIndices);
        /// <summary>
        /// Each value is a position in WellControls and must be below its count.
        /// </summary>
        public void UpdateWellState(List<int> wellIndices)
        {
            // called from context other than the control's own
            if (this.InvokeRequired)
                this.Invoke(new DelegateUpdateWellStates(UpdateWellState), wellIndices); 
            else
                foreach (int index in wellIndices)
                    WellControls[index].Refresh();
        }

        private delegate void DelegateUpdateWellState(int wellIndex);
        /// <summary>
        /// Indices at or beyond WellControls.Count are ignored, which also covers calls after
        /// Clear.
        /// </summary>
        public void UpdateWellState(int wellIndex)
        {
            // called from context other than the control's own
            if (this.InvokeRequired)
                this.Invoke(new DelegateUpdateWellState(UpdateWellState), wellIndex);
            else
                if( wellIndex < WellControls.Count)
                    WellControls[wellIndex].Refresh();
        }
        #endregion mouse event handling
        #endregion private geometry

        #region event handlers
        /// <summary>
        /// The panels show borders in the designer and are made borderless at run time.
        /// </summary>
        private void RoboPlateControl_Load(object sender, EventArgs e)
        {
            // set border of the panels
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelTopLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        private void PlateControl_Resize(object sender, EventArgs e)
        {

        }

        private void PlateControl_SizeChanged(object sender, EventArgs e)
        {
            // Every size change moves the labels and wells, while the Resize handler has no
            // effect.
            RePositionWells();
        }
        #endregion event handlers
    }
}
