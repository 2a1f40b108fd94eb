/*
 * Builds a fixed-length concentration series for the user to auto-fill. The constructor fills both
 * unit combo boxes and sizes the list. Clicking OK reads the checked radio button and its paired
 * combo box, then fills ConcentrationSeries. ConcentrationSeries stays empty until OK has been
 * clicked, so callers should read it only after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Roboocyte2Tools.LiquidSetup;

namespace Roboocyte2.LiquidSetup
{
    public partial class DlgAutoFillConcentration : Form
    {
        /// <summary>
        /// The largest allowed value. It is converted into the chosen unit and acts as the cutoff
        /// for the series.
        /// </summary>
        private static readonly Tuple<decimal, ConcentrationUnit> upperConcentrationThreshold = 
            new Tuple<decimal, ConcentrationUnit>(10000M, ConcentrationUnit.M);

        private List<Tuple<decimal, ConcentrationUnit>> concSeries;

        public IList<Tuple<decimal, ConcentrationUnit>> ConcentrationSeries
        {
            get
            {
                return concSeries;
            }
        }

        public DlgAutoFillConcentration(int lengthOfSeries)
        {
            this.InitializeComponent();
            
            string unitName;
            foreach (Enum unit in Enum.GetValues(typeof(ConcentrationUnit)))
            {
                unitName = ConcentrationUnitUtilities.GetUnitName(unit);
                this.cb1.Items.Add(unitName);
                this.cb2.Items.Add(unitName);
            }
            this.cb1.SelectedIndex = 0;
            this.cb2.SelectedIndex = 0;

            // The list's capacity holds the series length. GenerateConcentrationSeries loops up to
            // Capacity and adds exactly that many entries.
            this.concSeries = new List<Tuple<decimal, ConcentrationUnit>>(lengthOfSeries);
        }

        public int GetSelectedSeries()
        {
            int selectedSeries = -1;
            if (this.radioConcSeries1.Checked)
            {
                selectedSeries = 1;
            }
            else
            {
                selectedSeries = 2;
            }
            return selectedSeries;
        }

        /// <summary>
        /// Reads the combo box paired with the checked radio button: cb1 for the first series, cb2
        /// otherwise.
        /// </summary>
        public string GetSelectedUnit()
        {
            string unitName;
            if (this.radioConcSeries1.Checked)
            {
                unitName = cb1.SelectedItem.Text;
            }
            else
            {
                unitName = cb2.SelectedItem.Text;
            }
            return unitName;
        }

        private void GenerateConcentrationSeries()
        {
            int series = this.GetSelectedSeries();

            decimal[] baseConc;
            if (series == 1)
            {
                baseConc = new decimal[] { 1, 2, 5 };
            }
            else
            {
                baseConc = new decimal[] { 1, 3 };
            }

            string unitName = this.GetSelectedUnit();
            ConcentrationUnit userUnit = ConcentrationUnitUtilities.GetUnitFromName(unitName);

            // Note: All series are built starting from [xxx M] down to [xxx _L], so the below 
            // upper threshold is always the largest value in the series.
            decimal subThreshold = 
                ConcentrationUnitUtilities.GetValueForUnit(upperConcentrationThreshold, userUnit);

            decimal value;
            int ten;
            for (int i = 0; i < this.concSeries.Capacity; i++)
            {
                // Cycles through the base values and counts decades. For series 1 at i = 4, value
                // is baseConc[1] = 2 and ten is 1, the second decade.
                value = baseConc[i % baseConc.GetLength(0)];
                ten = i / baseConc.GetLength(0);
                value *= ConcentrationUnitUtilities.Power(ten, 10);
                
                // Once a value passes the threshold, every remaining slot gets one shared
                // zero-valued tuple in the user's unit. This keeps the list at its full length.
                if (value > subThreshold)
                {
                    Tuple<decimal, ConcentrationUnit> subThresholdValue = 
                        new Tuple<decimal, ConcentrationUnit>(0, userUnit);
                    for (int j = i; j < this.concSeries.Capacity; j++)
                    {
                        this.concSeries.Add(subThresholdValue);
                    }
                    return;
                }

                // Normalization may change the unit. Math.Round then drops the fraction, using its
                // default round-half-to-even for decimal.
                Tuple<decimal, ConcentrationUnit> concUnit = 
                    ConcentrationUnitUtilities.NormalizeValueAndUnit(new Tuple<decimal, ConcentrationUnit>(value, userUnit));
                this.concSeries.Add(new Tuple<decimal, ConcentrationUnit>(Math.Round(concUnit.Item1), concUnit.Item2));
            }
        }

        
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes, because the OK button's DialogResult is OK.
            this.GenerateConcentrationSeries();
            
        }
    }
}
