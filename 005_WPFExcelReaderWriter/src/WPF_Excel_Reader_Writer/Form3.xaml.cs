/*
 * Prices the rows of a shopping-cart grid and exports the selected ones to a tagged .asc file.
 * Each handler walks the grid's Warenkorb rows. A row counts only when some entry in the main
 * window's Pose list has the row's article number in p068 and sel set, and the row has both a
 * quantity and a price. Such a row's Betrag becomes quantity times price, rounded to two places,
 * and these amounts add up to the gesbetrag total. Kalk_Click and the selection handler stop after
 * this pricing pass; Save_Click and Anfrage_Click, when not in test mode, then ask for a file,
 * load header data through a new DataAccess and IniConf, and write a header block, one block per
 * counted row and a closing 145 total line. The two exports differ only in the 001 document type
 * and in how errors reach the user.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Win32;


namespace WPF_Excel_Reader_Writer
{
    public partial class Form3 : Window
    {


        /// <summary>
        /// Header source for the exports, created anew in each export handler; the Pose rows that
        /// decide which cart rows count come from mw1.objDs instead.
        /// </summary>
        DataAccess objDs;
        /// <summary>
        /// Supplies the catalog GLN and VAT ID for the 043 and 045 header lines, reread from the
        /// ini file on each export.
        /// </summary>
        IniConf eb;
        /// <summary>
        /// Owner window: supplies the test_version flag that blocks both exports and the Pose list
        /// whose sel flags decide which cart rows are priced and written.
        /// </summary>
        MainWindow mw1;


        public Form3(MainWindow mw)
        {
            // Set before InitializeComponent because every handler below reads mw1.
            this.mw1 = mw;           
            InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order export: totals the grid, then writes an .asc file with document type Orders;
        /// header and file errors are shown in a message box, errors inside the item loop are not.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            
            // In test mode nothing is priced or written, and the grid stays as it is.
            if (mw1.test_version)
            {
                MessageBox.Show("Diese Funktion existiert nur in der Vollversion!");
            }
            else
            {
                // Will become the grid's ItemsSource; it holds the same Warenkorb objects as the
                // grid.
                ObservableCollection<Warenkorb> observableCollection1 = new ObservableCollection<Warenkorb> { };

                double betrag = 0;
                int überschreiben = 0;

                try
                {
                    foreach (var item in dgWare.Items)
                    {
                        // Every Warenkorb item is totaled and kept in the rebuilt list, whether or
                        // not its row has a generated container.
                        if (item is Warenkorb)
                        {
                            Warenkorb wrkSOrder = null;

                            try
                            {
                                wrkSOrder = (Warenkorb)item;
                            }
                            catch (Exception ex)
                            {
                                gesbetrag.Text = "" + betrag;
                                dgWare.ItemsSource = observableCollection1;
                                continue;
                            }

                            bool GefundenSel = false;
                            // Scans the whole Pose list without stopping early; one entry with
                            // matching p068 and sel true is enough, so duplicate entries for an
                            // article change nothing.
                            for (int i = 0; i < mw1.objDs.Pose.Count; i++)
                            {

                                if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel == true)
                                    GefundenSel = true;



                            }

                            // CompareTo("") > 0 passes for ordinary non-empty text. Menge is
                            // null-checked but Preis is not, so a null Preis throws and lands in
                            // the catch below.
                            if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                            {
                                wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                                // The total adds each row's already rounded amount, so it matches
                                // the sum of the Betrag values shown in the grid.
                                betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                            }


                            // Rows that fail the test are kept but their Betrag is not touched, so
                            // it keeps whatever value it had before.
                            observableCollection1.Add(wrkSOrder);



                            

                        }

                    }
                }
                catch (Exception ex)
                {
                    // A parse or null error ends the whole action here: gesbetrag and ItemsSource
                    // are not updated and no file dialog appears.
                    MessageBox.Show(ex.Message);
                    return;
                }

                gesbetrag.Text = "" + betrag;
                // Read before the dialog opens and written into the 004 header line exactly as
                // typed.
                String datum = lieferdatum.Text;


                // Replacing ItemsSource with the rebuilt list keeps every cart row.
                dgWare.ItemsSource = observableCollection1;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = ".asc";
                saveFileDialog.Filter = "VALNERIO ORDERS (.asc)|*.asc";


                // ShowDialog returns false or null when the user cancels, so only a confirmed file
                // name leads to writing.
                if (saveFileDialog.ShowDialog() == true)
                {
                    // Header data is fetched fresh for each export.
                    this.objDs = new DataAccess();
                    this.eb = new IniConf();
                    // The header lines below index Kopfe1[0]; if Kopfe1 has no entry, that index
                    // throws and the outer catch shows the message before any file is created.
                    this.objDs.GetDataFormKopfAsync();

                    String file = saveFileDialog.FileName;
                    int i = 0;
                    long besum = 0;
                    try
                    {

                        // Reset because the item loop below totals again, so the 145 line equals
                        // the sum of the rows actually written to the file.
                        betrag = 0;
                        // false overwrites an existing file instead of appending; Encoding.UTF8
                        // makes the writer emit a byte order mark at the start.
                        StreamWriter sw = new StreamWriter(file, false, Encoding.UTF8);


                        // Each record is a three-character tag followed directly by its value, one
                        // record per line; 00R, 028 and 034 all carry the same p043_1 value.
                        sw.WriteLine("00R" + objDs.Kopfe1[0].p043_1);
                        sw.WriteLine("001Orders");
                        sw.WriteLine("002123456789");
                        // Today's date as two-digit day, two-digit month and four-digit year,
                        // separated by dots.
                        sw.WriteLine("003" + DateTime.Now.ToString("dd.MM.yyyy"));
                        sw.WriteLine("004" + datum);
                        sw.WriteLine("028" + objDs.Kopfe1[0].p043_1); // GLN Geschäftspartner
                        sw.WriteLine("030" + objDs.Kopfe1[0].p045); // UST
                        sw.WriteLine("034" + objDs.Kopfe1[0].p043_1); // Teilstandort
                        // Both catalog values come from obnoTo.ini and are empty strings when the
                        // file or the key is missing.
                        sw.WriteLine("043" + eb.GLN); // GLN Artikelkatalog
                        sw.WriteLine("045" + eb.UST); // UST Artikelkatalog


                        try
                        {
                            // Iterates the rebuilt collection assigned above, so it sees the same
                            // rows and the same selection test as the first pass.
                            foreach (var item in dgWare.Items)
                            {
                                if (item is Warenkorb)
                                {
                                    Warenkorb wrkSOrder = null;

                                    try
                                    {
                                        wrkSOrder = (Warenkorb)item;
                                    }
                                    catch (Exception ex)
                                    {
                                        gesbetrag.Text = "" + betrag;
                                        dgWare.ItemsSource = observableCollection1;
                                        continue;
                                    }

                                    bool GefundenSel = false;
                                    // Reuses the outer i as its counter instead of declaring a new
                                    // one.
                                    for (i = 0; i < mw1.objDs.Pose.Count; i++)
                                    {

                                        if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel == true)
                                            GefundenSel = true;



                                    }

                                    if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                                    {
                                        wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                                        betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                                        // Per-row block: 068 article number, 072 description, 073
                                        // pack unit, 082 quantity, optional 083, then 091 price;
                                        // Menge and Preis go out as entered, not as parsed
                                        // numbers.
                                        sw.WriteLine("068" + wrkSOrder.ArtikelNr);
                                        sw.WriteLine("072" + wrkSOrder.Artikelbezeichnung);
                                        sw.WriteLine("073" + wrkSOrder.Packeinheit);
                                        sw.WriteLine("082" + wrkSOrder.Menge);
                                        // 083 is written only when the row has its own non-empty
                                        // Lieferdatum; the header's 004 date is separate from it.
                                        if (wrkSOrder.Lieferdatum!=null && wrkSOrder.Lieferdatum.CompareTo("")>0)
                                            sw.WriteLine("083" + wrkSOrder.Lieferdatum);
                                        sw.WriteLine("091" + wrkSOrder.Preis);
                                    }



                                }

                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        sw.WriteLine("145"+betrag);

                        // Any exception before this point skips Close, so a partly written file
                        // may stay locked and truncated; the catch below reports the error.
                        sw.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }








                }
            }
        }

        /// <summary>
        /// Request export: same pricing pass and file layout as Save_Click, with Request as the 001
        /// document type; any error while writing the file is dropped without a message.
        /// </summary>
        private void Anfrage_Click(object sender, RoutedEventArgs e)
        {
            // Same test-mode gate as the order export.
            if (mw1.test_version)
            {
                MessageBox.Show("Diese Funktion existiert nur in der Vollversion!");
            }
            else
            {
                // The pricing pass below repeats the order export's first pass step for step,
                // including the message box and early return on error.
                ObservableCollection<Warenkorb> observableCollection1 = new ObservableCollection<Warenkorb> { };

                double betrag = 0;
                int überschreiben = 0;

                try
                {
                foreach (var item in dgWare.Items)
                {
                    if (item is Warenkorb)
                    {
                        Warenkorb wrkSOrder = null;

                        try
                        {
                            wrkSOrder = (Warenkorb)item;
                        }
                        catch (Exception ex)
                        {
                            gesbetrag.Text = "" + betrag;
                            dgWare.ItemsSource = observableCollection1;
                            continue;
                        }

                        bool GefundenSel = false;
                        for (int i = 0; i < mw1.objDs.Pose.Count; i++)
                        {

                            if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel == true)
                                GefundenSel = true;



                        }

                        if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                        {
                            wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                            betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                        }


                        observableCollection1.Add(wrkSOrder);

                    }

                }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                gesbetrag.Text = "" + betrag;
                String datum = lieferdatum.Text;


                dgWare.ItemsSource = observableCollection1;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = ".asc";
                saveFileDialog.Filter = "VALNERIO ORDERS (.asc)|*.asc";


                if (saveFileDialog.ShowDialog() == true)
                {
                    this.objDs = new DataAccess();
                    this.eb = new IniConf();
                    // Same header loading as the order export, with the same need for Kopfe1 to
                    // have at least one entry.
                    this.objDs.GetDataFormKopfAsync();
                    String file = saveFileDialog.FileName;
                    int i = 0;
                    long besum = 0;
                    try
                    {

                        betrag = 0;
                        StreamWriter sw = new StreamWriter(file, false, Encoding.UTF8);


                        sw.WriteLine("00R" + objDs.Kopfe1[0].p043_1);
                        // The only header line that differs from the order export.
                        sw.WriteLine("001Request");
                        sw.WriteLine("002123456789");
                        sw.WriteLine("003" + DateTime.Now.ToString("dd.MM.yyyy"));
                        sw.WriteLine("004" + datum);
                        sw.WriteLine("028" + objDs.Kopfe1[0].p043_1); // GLN Geschäftspartner
                        sw.WriteLine("030" + objDs.Kopfe1[0].p045); // UST
                        sw.WriteLine("034" + objDs.Kopfe1[0].p043_1); // Teilstandort
                        sw.WriteLine("043" + eb.GLN); // GLN Artikelkatalog
                        sw.WriteLine("045" + eb.UST); // UST Artikelkatalog


                        // This loop has no catch of its own, so a parse or null error jumps past
                        // the 145 line and Close straight to the empty catch below.
                        foreach (var item in dgWare.Items)
                        {
                            if (item is Warenkorb)
                            {
                                Warenkorb wrkSOrder = null;

                                try
                                {
                                    wrkSOrder = (Warenkorb)item;
                                }
                                catch (Exception ex)
                                {
                                    gesbetrag.Text = "" + betrag;
                                    dgWare.ItemsSource = observableCollection1;
                                    continue;
                                }

                                bool GefundenSel = false;
                                for (i = 0; i < mw1.objDs.Pose.Count; i++)
                                {

                                    if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel == true)
                                        GefundenSel = true;



                                }

                                if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                                {
                                    wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                                    betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                                    sw.WriteLine("068" + wrkSOrder.ArtikelNr);
                                    sw.WriteLine("072" + wrkSOrder.Artikelbezeichnung);
                                    sw.WriteLine("073" + wrkSOrder.Packeinheit);
                                    sw.WriteLine("082" + wrkSOrder.Menge);
                                    if (wrkSOrder.Lieferdatum != null && wrkSOrder.Lieferdatum.CompareTo("") > 0)
                                        sw.WriteLine("083" + wrkSOrder.Lieferdatum);
                                    sw.WriteLine("091" + wrkSOrder.Preis);
                                }



                            }

                        }
                        sw.WriteLine("145"+betrag);

                        // Reached only when no line before it threw.
                        sw.Close();
                    }
                    catch (Exception ex)
                    {

                    }








                }
            }
        }

        /// <summary>
        /// Recalculates without the test-mode gate and without writing a file; it is the pricing
        /// pass of the export handlers on its own.
        /// </summary>
        private void Kalk_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Warenkorb> observableCollection1 = new ObservableCollection<Warenkorb> { };
          
            double betrag = 0;
            int überschreiben = 0;

            try
            {
                foreach (var item in dgWare.Items)
                {
                    if (item is Warenkorb)
                    {
                        Warenkorb wrkSOrder = null;

                        try
                        {
                            wrkSOrder = (Warenkorb)item;
                        }
                        catch (Exception ex)
                        {
                            // Like the other handlers, this path assigns the partial list to the
                            // grid before continuing with the next item.
                            gesbetrag.Text = "" + betrag;
                            dgWare.ItemsSource = observableCollection1;
                            continue;
                        }

                        bool GefundenSel = false;
                        for (int i = 0; i < mw1.objDs.Pose.Count; i++)
                        {

                            if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel==true)
                                GefundenSel = true;
                            


                        }

                        if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                        {
                            wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                            betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                        }
                        

                        // Every Warenkorb row is kept, selected or not, so rebinding drops only
                        // non-Warenkorb entries such as the grid's new-row placeholder.
                        observableCollection1.Add(wrkSOrder);


                  
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // After an error the total text and the grid's ItemsSource stay exactly as they
                // were before the click.
                return;
            }

            gesbetrag.Text = "" + betrag;
            // Rebinding to the rebuilt list regenerates the rows, so the new Betrag values become
            // visible.
            dgWare.ItemsSource = observableCollection1;
          
        }

        /// <summary>
        /// Runs the same totaling on each selection change. The view is refreshed inside this
        /// handler without replacing ItemsSource.
        /// </summary>
        private void dgWare_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Filled by the loop like the other handlers' lists; the view update here goes through
            // Items.Refresh instead.
            ObservableCollection<Warenkorb> observableCollection1 = new ObservableCollection<Warenkorb> { };

            double betrag = 0;
            int überschreiben = 0;

            try
            {
                foreach (var item in dgWare.Items)
                {
                    if (item is Warenkorb)
                    {
                        Warenkorb wrkSOrder = null;

                        try
                        {
                            wrkSOrder = (Warenkorb)item;
                        }
                        catch (Exception ex)
                        {
                            gesbetrag.Text = "" + betrag;
                            dgWare.ItemsSource = observableCollection1;
                            continue;
                        }

                        bool GefundenSel = false;
                        // Same selection test as the other handlers: any Pose entry with matching
                        // p068 and sel true counts the row.
                        for (int i = 0; i < mw1.objDs.Pose.Count; i++)
                        {

                            if (mw1.objDs.Pose.ElementAt(i).p068 == wrkSOrder.ArtikelNr && mw1.objDs.Pose.ElementAt(i).sel == true)
                                GefundenSel = true;



                        }

                        if (GefundenSel && wrkSOrder.Menge != null && wrkSOrder.Menge.CompareTo("") > 0 && wrkSOrder.Preis.CompareTo("") > 0)
                        {
                            wrkSOrder.Betrag = "" + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                            betrag = betrag + Math.Round(Convert.ToDouble(wrkSOrder.Menge) * Convert.ToDouble(wrkSOrder.Preis), 2);
                        }


                        observableCollection1.Add(wrkSOrder);



                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Because this runs on every selection change, moving to another row after editing
            // Menge updates gesbetrag without pressing a button.
            gesbetrag.Text = "" + betrag;
            // DataGrid.Items is an ItemCollection, which implements IEditableCollectionView and so
            // can report whether a row add or edit is still open.
            IEditableCollectionView ecv = dgWare.Items;
            // Refresh throws InvalidOperationException while an AddNew or EditItem transaction is
            // open, so the refresh that shows the new Betrag values waits until no row is being
            // added or edited.
            if (!ecv.IsAddingNew && !ecv.IsEditingItem)
                dgWare.Items.Refresh();
        }
    }
}
