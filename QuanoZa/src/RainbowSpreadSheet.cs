/*
 * Spreadsheet control used by CSVEditControl. It loads its ActiveX state from CSVEditControl's
 * resources, records the cell under the mouse, and accepts dropped Unicode text into the active
 * cell.
 */
using System;
using System.Windows.Forms;

namespace QuanoZa
{
    #region RainbowSpreadSheet Class

    public class RainbowSpreadSheet : AxMicrosoft.Office.Interop.Owc11.AxSpreadsheet
    {
        public RainbowSpreadSheet()
        {
            System.ComponentModel.ComponentResourceManager  resources   = new System.ComponentModel.ComponentResourceManager(typeof(CSVEditControl));

            // Reads the same resource entry that the designer code assigns after construction.
            this.OcxState   = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSpdSht.OcxState"))); // here we set the property explicitly.
            this.MouseOver  += new AxMicrosoft.Office.Interop.Owc11.ISpreadsheetEventSink_MouseOverEventHandler(CustomSpreadSheet_MouseOver);
        }

        #region Member Variables

        private Microsoft.Office.Interop.Owc11.Range    currentCell     = null;

        #endregion Member Variables

        #region Methods

        private void CustomSpreadSheet_MouseOver(object sender, AxMicrosoft.Office.Interop.Owc11.ISpreadsheetEventSink_MouseOverEvent e)
        {
            currentCell = e.target;
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(DataFormats.UnicodeText))
            {
                // Only Unicode text can be dropped; for any other data the drag shows no drop
                // effect.
                drgevent.Effect = DragDropEffects.All;
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            string                  text        = (string)drgevent.Data.GetData(DataFormats.UnicodeText);
            // The text goes to the active cell, not the cell under the pointer, and all of it
            // lands in that one cell without being split on delimiters.
            Microsoft.Office.Interop.Owc11.Range    cell        = this.ActiveCell;

            if (!String.IsNullOrEmpty(text) && null != cell)
            {
                cell.Value2     = text;
            }
        }

        #endregion Methods
    }

    #endregion RainbowSpreadSheet Class
}
