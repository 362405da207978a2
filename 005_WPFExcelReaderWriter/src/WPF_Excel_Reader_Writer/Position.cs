/*
 * Holds one record as a flat set of string properties plus a numeric id and a selection flag,
 * shaped for WPF bindings that read it property by property. Only the selection flag reports
 * changes: its setter calls OnChanged, which raises PropertyChanged with a null property name.
 * Listeners such as WPF bindings read that as "every property changed", so setting sel also makes
 * them re-read all the other values. The rest are plain auto-properties, so assigning one of them
 * alone updates nothing bound to it.
 */
using System.ComponentModel;

namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Instances hold no shared state. Every string property starts as null and id starts as 0
    /// until assigned.
    /// </summary>
    public class Position : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until a listener subscribes, which is why OnChanged checks it before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The parameter defaults to null, and sel's setter passes nothing, so every raise from
        /// this class carries a null property name. A subclass can override this to add work around
        /// the raise, but should keep the base call if listeners are still to be told.
        /// </summary>
        protected virtual void OnChanged(string propertyName = null)
        {
            // Without this check, raising the event with no subscribers would throw a
            // NullReferenceException.
            if(PropertyChanged != null)
            {
                // The sender is this instance, so one handler can serve many Position objects and
                // tell them apart.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Backing store for sel. The explicit false matches the bool default, so new rows start
        /// unselected.
        /// </summary>
        private bool _IsSelected = false;
        /// <summary>
        /// This is the only property here whose setter notifies listeners. It has no equality
        /// check: for example, setting an unselected row to false again still fires PropertyChanged
        /// once.
        /// </summary>
        public bool sel
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                // Raised after the store, so a handler that reads sel sees the new value.
                OnChanged();
            }
        }
        /// <summary>
        /// Numeric key held as a long. It defaults to 0, and nothing in this class enforces
        /// uniqueness.
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// Every p-prefixed property is a string with no validation or conversion. Any text,
        /// including empty, is kept as given, and unset ones stay null.
        /// </summary>
        public string p068 { get; set; }
        /// <summary>
        /// p069 takes suffixes 1 through 9. Each is an independent string, and nothing keeps the
        /// siblings in step.
        /// </summary>
        public string p069_1 { get; set; }
        public string p069_2 { get; set; } 
        public string p069_3 { get; set; }
        public string p069_4 { get; set; }
        public string p069_5 { get; set; }
        public string p069_6 { get; set; }
        public string p069_7 { get; set; }
        public string p069_8 { get; set; }
        public string p069_9 { get; set; }
        public string p070 { get; set; }
        public string p071 { get; set; }
        /// <summary>
        /// p072 forms a two-index grid: the first index runs 1 to 20 and the second runs 1 to 9,
        /// with every pair present exactly once. Declaration order does not follow index order; for
        /// example, p072_6_1 comes before p072_1_7. Look up a cell by both numbers rather than by
        /// its position in the file.
        /// </summary>
        public string p072_1_1 { get; set; }
        public string p072_1_2 { get; set; }
        public string p072_1_3 { get; set; }
        public string p072_1_4 { get; set; }
        public string p072_1_5 { get; set; }
        public string p072_1_6 { get; set; }
        public string p072_2_1 { get; set; }
        public string p072_2_2 { get; set; }
        public string p072_2_3 { get; set; }
        public string p072_2_4 { get; set; }
        public string p072_2_5 { get; set; }
        public string p072_2_6 { get; set; }
        public string p072_3_1 { get; set; }
        public string p072_3_2 { get; set; }
        public string p072_3_3 { get; set; }
        public string p072_3_4 { get; set; }
        public string p072_3_5 { get; set; }
        public string p072_3_6 { get; set; }
        public string p072_4_1 { get; set; }
        public string p072_4_2 { get; set; }
        public string p072_4_3 { get; set; }
        public string p072_4_4 { get; set; }
        public string p072_4_5 { get; set; }
        public string p072_4_6 { get; set; }
        public string p072_5_1 { get; set; }
        public string p072_5_2 { get; set; }
        public string p072_5_3 { get; set; }
        public string p072_5_4 { get; set; }
        public string p072_5_5 { get; set; }
        public string p072_5_6 { get; set; }
        /// <summary>
        /// Rows 6 to 9 for second indices 1 through 6 are declared interleaved, one second index at
        /// a time, unlike rows 1 to 5 above, which are declared row by row.
        /// </summary>
        public string p072_6_1 { get; set; }
        public string p072_7_1 { get; set; }
        public string p072_8_1 { get; set; }
        public string p072_9_1 { get; set; }
        public string p072_6_2 { get; set; }
        public string p072_7_2 { get; set; }
        public string p072_8_2 { get; set; }
        public string p072_9_2 { get; set; }
        public string p072_6_3 { get; set; }
        public string p072_7_3 { get; set; }
        public string p072_8_3 { get; set; }
        public string p072_9_3 { get; set; }
        public string p072_6_4 { get; set; }
        public string p072_7_4 { get; set; }
        public string p072_8_4 { get; set; }
        public string p072_9_4 { get; set; }
        public string p072_6_5 { get; set; }
        public string p072_7_5 { get; set; }
        public string p072_8_5 { get; set; }
        public string p072_9_5 { get; set; }
        public string p072_6_6 { get; set; }
        public string p072_7_6 { get; set; }
        public string p072_8_6 { get; set; }
        public string p072_9_6 { get; set; }
        /// <summary>
        /// Second indices 7, 8 and 9 for rows 1 to 9 are declared here, grouped by second index.
        /// </summary>
        public string p072_1_7 { get; set; }
        public string p072_2_7 { get; set; }
        public string p072_3_7 { get; set; }
        public string p072_4_7 { get; set; }
        public string p072_5_7 { get; set; }
        public string p072_6_7 { get; set; }
        public string p072_7_7 { get; set; }
        public string p072_8_7 { get; set; }
        public string p072_9_7 { get; set; }
        public string p072_1_8 { get; set; }
        public string p072_2_8 { get; set; }
        public string p072_3_8 { get; set; }
        public string p072_4_8 { get; set; }
        public string p072_5_8 { get; set; }
        public string p072_6_8 { get; set; }
        public string p072_7_8 { get; set; }
        public string p072_8_8 { get; set; }
        public string p072_9_8 { get; set; }
        public string p072_1_9 { get; set; }
        public string p072_2_9 { get; set; }
        public string p072_3_9 { get; set; }
        public string p072_4_9 { get; set; }
        public string p072_5_9 { get; set; }
        public string p072_6_9 { get; set; }
        public string p072_7_9 { get; set; }
        public string p072_8_9 { get; set; }
        public string p072_9_9 { get; set; }
        /// <summary>
        /// From row 10 to row 20, each row is declared in full, second index 1 to 9 in order.
        /// </summary>
        public string p072_10_1 { get; set; }
        public string p072_10_2 { get; set; }
        public string p072_10_3 { get; set; }
        public string p072_10_4 { get; set; }
        public string p072_10_5 { get; set; }
        public string p072_10_6 { get; set; }
        public string p072_10_7 { get; set; }
        public string p072_10_8 { get; set; }
        public string p072_10_9 { get; set; }
        public string p072_11_1 { get; set; }
        public string p072_11_2 { get; set; }
        public string p072_11_3 { get; set; }
        public string p072_11_4 { get; set; }
        public string p072_11_5 { get; set; }
        public string p072_11_6 { get; set; }
        public string p072_11_7 { get; set; }
        public string p072_11_8 { get; set; }
        public string p072_11_9 { get; set; }
        public string p072_12_1 { get; set; }
        public string p072_12_2 { get; set; }
        public string p072_12_3 { get; set; }
        public string p072_12_4 { get; set; }
        public string p072_12_5 { get; set; }
        public string p072_12_6 { get; set; }
		public string p072_12_7 { get; set; }
		public string p072_12_8 { get; set; }
        public string p072_12_9 { get; set; }
        public string p072_13_1 { get; set; }
        public string p072_13_2 { get; set; }
        public string p072_13_3 { get; set; }
        public string p072_13_4 { get; set; }
        public string p072_13_5 { get; set; }
        public string p072_13_6 { get; set; }
        public string p072_13_7 { get; set; }
        public string p072_13_8 { get; set; }
        public string p072_13_9 { get; set; }
        public string p072_14_1 { get; set; }
        public string p072_14_2 { get; set; }
        public string p072_14_3 { get; set; }
        public string p072_14_4 { get; set; }
        public string p072_14_5 { get; set; }
        public string p072_14_6 { get; set; }
        public string p072_14_7 { get; set; }
        public string p072_14_8 { get; set; }
        public string p072_14_9 { get; set; }
        public string p072_15_1 { get; set; }
        public string p072_15_2 { get; set; }
        public string p072_15_3 { get; set; }
        public string p072_15_4 { get; set; }
        public string p072_15_5 { get; set; }
        public string p072_15_6 { get; set; }
        public string p072_15_7 { get; set; }
        public string p072_15_8 { get; set; }
        public string p072_15_9 { get; set; }
		public string p072_16_1 { get; set; }
        public string p072_16_2 { get; set; }
        public string p072_16_3 { get; set; }
        public string p072_16_4 { get; set; }
        public string p072_16_5 { get; set; }
        public string p072_16_6 { get; set; }
		public string p072_16_7 { get; set; }
		public string p072_16_8 { get; set; }
        public string p072_16_9 { get; set; }
        public string p072_17_1 { get; set; }
        public string p072_17_2 { get; set; }
        public string p072_17_3 { get; set; }
        public string p072_17_4 { get; set; }
        public string p072_17_5 { get; set; }
        public string p072_17_6 { get; set; }
        public string p072_17_7 { get; set; }
        public string p072_17_8 { get; set; }
        public string p072_17_9 { get; set; }
        public string p072_18_1 { get; set; }
        public string p072_18_2 { get; set; }
        public string p072_18_3 { get; set; }
        public string p072_18_4 { get; set; }
        public string p072_18_5 { get; set; }
        public string p072_18_6 { get; set; }
        public string p072_18_7 { get; set; }
        public string p072_18_8 { get; set; }
        public string p072_18_9 { get; set; }
        public string p072_19_1 { get; set; }
        public string p072_19_2 { get; set; }
        public string p072_19_3 { get; set; }
        public string p072_19_4 { get; set; }
        public string p072_19_5 { get; set; }
        public string p072_19_6 { get; set; }
        public string p072_19_7 { get; set; }
        public string p072_19_8 { get; set; }
        public string p072_19_9 { get; set; }
        public string p072_20_1 { get; set; }
        public string p072_20_2 { get; set; }
        public string p072_20_3 { get; set; }
        public string p072_20_4 { get; set; }
        public string p072_20_5 { get; set; }
        public string p072_20_6 { get; set; }
        public string p072_20_7 { get; set; }
        public string p072_20_8 { get; set; }
        public string p072_20_9 { get; set; }
        /// <summary>
        /// After the grid, the numbering resumes at p073 with single properties or short suffix
        /// runs. A suffix that is not declared does not exist, so code assigning it would not
        /// compile.
        /// </summary>
        public string p073 { get; set; }
        public string p074 { get; set; }
        public string p075 { get; set; }
        /// <summary>
        /// Several later groups carry only a short suffix run. p076, p077, p079, p091 and p095 take
        /// suffixes 1 and 2, and p080 takes 1 to 3.
        /// </summary>
        public string p076_1 { get; set; }
        public string p076_2 { get; set; }
        public string p077_1 { get; set; }
        public string p077_2 { get; set; }
        public string p078 { get; set; }
        public string p079_1 { get; set; }
        public string p079_2 { get; set; }
        public string p080_1 { get; set; }
        public string p080_2 { get; set; }
        public string p080_3 { get; set; }
        public string p081 { get; set; }
        public string p082 { get; set; }
        public string p083 { get; set; }
        public string p084 { get; set; }
        public string p085 { get; set; }
        public string p086 { get; set; }
        public string p087 { get; set; }
        public string p088 { get; set; }
        public string p089 { get; set; }
        public string p090 { get; set; }
        public string p091_1 { get; set; }
        public string p091_2 { get; set; }
        public string p092 { get; set; }
        public string p093 { get; set; }
        public string p094 { get; set; }
        public string p095_1 { get; set; }
        public string p095_2 { get; set; }
        public string p096 { get; set; }
        /// <summary>
        /// p097 uses the same suffix range as p069, 1 through 9.
        /// </summary>
        public string p097_1 { get; set; }
        public string p097_2 { get; set; }
        public string p097_3 { get; set; }
        public string p097_4 { get; set; }
        public string p097_5 { get; set; }
        public string p097_6 { get; set; }
        public string p097_7 { get; set; }
        public string p097_8 { get; set; }
        public string p097_9 { get; set; }
        public string p098 { get; set; }
        public string p099 { get; set; }
        public string p100 { get; set; }
        public string p101 { get; set; }
        public string p102 { get; set; }
        public string p103 { get; set; }
        public string p104 { get; set; }
        /// <summary>
        /// p105 closes the numbered series. A property added after it needs no other change in this
        /// class, but it will not notify listeners on its own unless its setter calls OnChanged.
        /// </summary>
        public string p105 { get; set; }
    }
}
