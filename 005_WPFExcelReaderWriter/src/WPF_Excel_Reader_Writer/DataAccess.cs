/*
 * Loads rows from the SQLite file ArtList.sqlite into in-memory objects: ArtListPos rows become
 * Position objects and ArtListKopf rows become Kopf objects. Each loader opens the one shared
 * connection and finds the highest id in ArtListKopf. It then reads names from a Pos column into
 * PosLst or KopfLst, walks the ids from 1 up to that highest id, and copies each row's value into
 * the field named by the entry at the same index in the name array. The name arrays, their
 * lengths, Pose, Pose1 and Kopfe1 are fields shared between the methods, so call order matters.
 * GetDataFormSearchAsync reads PosLst without loading it, so GetDataFormPosLstAsync,
 * GetDataFormExcelAsync1 or GetDataFormExcelAsync has to run before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;


namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Holds one connection, one current command, and the arrays and collections the loaders fill.
    /// Callers read results either from return values or straight from the public fields. Every
    /// loader opens Conn at its start, closes it at its end, and overwrites Cmd, PosLst or KopfLst
    /// along the way. Two loaders on one instance must therefore not overlap, for example on two
    /// threads, because they would share the open connection, the command object and the name
    /// arrays that pair names with row values.
    /// </summary>
    public class DataAccess
    {
        /// <summary>
        /// Created once in the constructor and reused by every loader: each one opens it, runs all
        /// its queries on it and closes it before returning. No loader wraps its queries in
        /// try/finally, so the closing call at the end of a loader is reached only when every query
        /// before it has completed without throwing.
        /// </summary>
        SQLiteConnection Conn;
        /// <summary>
        /// Replaced by a fresh SQLiteCommand before every single query, so parameters added for one
        /// statement never carry over into the next one. Only the last command a loader created is
        /// still referenced here after it returns; the field holds no state that a later loader
        /// depends on.
        /// </summary>
        SQLiteCommand Cmd;

        /// <summary>
        /// Reset to a new empty list by GetDataFormExcelAsync and GetDataFormExcelAsync1, but only
        /// GetDataFormExcelAsync fills it. It receives the same Position objects that go into Pose,
        /// so after that call it holds just the Positions of that call, while Pose may also hold
        /// older ones. GetDataFormSearchAsync leaves it untouched.
        /// </summary>
        public List<Position> Pose1 = new List<Position>();
        /// <summary>
        /// Reset to a new empty list by GetDataFormExcelAsync, GetDataFormExcelAsync1,
        /// GetDataFormKopfAsync and GetDataFormKopfAsync1, but filled only by GetDataFormKopfAsync.
        /// After any of the other three it is empty until GetDataFormKopfAsync runs again, so code
        /// reading it must know which loader ran last.
        /// </summary>
        public List<Kopf> Kopfe1 = new List<Kopf>();

        /// <summary>
        /// Handed out unchanged by GetDataFormWare. No method of this class adds to it or removes
        /// from it, so whatever it contains is put there by code holding the reference returned
        /// from that method.
        /// </summary>
        public ObservableCollection<Warenkorb> ware = new ObservableCollection<Warenkorb>();

        /// <summary>
        /// Shared result of GetDataFormExcelAsync and GetDataFormSearchAsync: both add to it and
        /// both return this same instance. It is never cleared or replaced in this class, so each
        /// call appends after earlier results. For example, an Excel load of 6 groups followed by a
        /// search that keeps 2 leaves 8 items here. Being an ObservableCollection, every Add raises
        /// a change notification to whatever is bound to it.
        /// </summary>
        public ObservableCollection<Position> Pose = new ObservableCollection<Position>();

        /// <summary>
        /// Names read from a Pos column, kept in the order the database returned them. Index i
        /// labels the i-th row of a group, so names and rows must line up by position. There are
        /// 600 slots, so a load with more than 600 names throws IndexOutOfRangeException. Loads
        /// write from index 0 and never clear the array, so entries at PosLstlen and above keep
        /// names from an earlier, longer load.
        /// </summary>
        public string[] PosLst = new string[600];

        /// <summary>
        /// Number of names written by the most recent PosLst load; entries from this index on are
        /// leftovers or null. The loaders in this class only set it and never read it back, so the
        /// mapping loops walk rows by their own count, not by this value.
        /// </summary>
        public int PosLstlen = 0;

        /// <summary>
        /// Names taken from the Pos column of ArtListKopf for the highest id, filled by
        /// GetDataFormKopfAsync and GetDataFormKopfAsync1. It has 200 slots and, like PosLst, is
        /// overwritten from index 0 without being cleared, so entries past KopfLstlen can be left
        /// over from an earlier load.
        /// </summary>
        public string[] KopfLst = new string[200];

        /// <summary>
        /// Count of names written by the latest KopfLst load. GetDataFormKopfAsync sets it before
        /// walking the ids, while GetDataFormKopfAsync1 sets it only after the connection is
        /// closed, so in that method it keeps its old value if a query throws.
        /// </summary>
        public int KopfLstlen = 0;

        /// <summary>
        /// Only builds the connection object. Nothing is opened here, so a missing table or an
        /// unreadable file first shows up as an exception in whichever loader runs first, not when
        /// the instance is created.
        /// </summary>
        public DataAccess()
        {
            // The path is the working directory as it is at construction time, joined to the file
            // name with a backslash. Later changes to the working directory do not move the
            // database, and the backslash separator follows Windows path rules.
            Conn = new SQLiteConnection("Data Source=" + System.Environment.CurrentDirectory + @"\ArtList.sqlite");
        }

        /// <summary>
        /// Builds one Position for every pair of id and Cou group and returns the shared Pose
        /// collection. It first reads the highest id and counts how many rows of that id carry the
        /// name 072_1_1, and it uses that count as the number of groups per id. For every id from 1
        /// to the highest and every group from 1 to that count, it runs three queries: a row count
        /// to size Spr, the group's names into PosLst, and the full rows, whose values it copies
        /// into the Position field named by the matching PosLst entry.
        /// </summary>
        public Collection<Position> GetDataFormExcelAsync()
        {
            // Highest id in ArtListKopf. It stays 0 when that table has no rows, and then the
            // outer loop below runs no times, nothing is added and Pose is returned as it was
            // before the call.
            long MaxId = 0;
            long MaxCou = 0;
            long MaxPos = 0;
            // Count of rows of the highest id whose name is 072_1_1. The loops below take it as
            // the number of Cou groups for every id, not only for the highest one, so all ids are
            // read with the same group range.
            long CouCount = 0;

            ObservableCollection<Spalte> spa = new ObservableCollection<Spalte>();
            ObservableCollection<Kopf> kop = new ObservableCollection<Kopf>();

            // Pose1 is replaced before any query runs, so it only ever holds Positions created by
            // this call. If a query throws partway through, it holds just the Positions completed
            // before the failure.
            Pose1 = new List<Position>();
            // Kopfe1 is emptied here as well, although this method adds no Kopf to it. Code that
            // reads Kopfe1 after this call sees an empty list until GetDataFormKopfAsync runs
            // again.
            Kopfe1 = new List<Kopf>();

            // Opening here and closing just before the return keeps one connection for all the
            // queries below, which can be many: three per group, so the number grows with the
            // highest id times the group count.
            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Sorting by id descending and reading only the first row gives the highest id. For
            // stored ids 1, 2 and 5 it yields 5. The loop below then also visits ids 3 and 4,
            // which have no rows, and each of their groups still adds a Position that keeps the
            // values the Position constructor gave it.
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                // Convert.ToInt64 takes whatever numeric type the provider hands back for the id.
                // A NULL id would come back as DBNull, and converting DBNull this way throws
                // InvalidCastException.
                MaxId = Convert.ToInt64(arg[0]);
            }
            arg.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select Cou FROM ArtListPos  where id = ? order by cou desc ";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            if (arg2.Read())
            {
                MaxCou = Convert.ToInt64(arg2[0]);
            }
            arg2.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // SQLite matches column names without regard to case, so POS here is the same column
            // as Pos in the other queries. If the highest id has 072_1_1 in groups 1, 2 and 3,
            // CouCount is 3 and every id is read as groups 1 to 3. An id with a fourth group is
            // then read only up to group 3, and an id with fewer groups gets extra Positions whose
            // groups have no rows.
            Cmd.CommandText = @"Select Count(*) from ArtListPos where id = ? and POS = ?";
            // The ? markers carry no names, so these parameters are bound in the order they are
            // added: the id first, then the name text. Swapping the two AddWithValue calls would
            // compare id with the text and the name with the number, and the count would come back
            // 0.
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            Cmd.Parameters.AddWithValue("@Pos", "072_1_1");
            SQLiteDataReader arg3 = Cmd.ExecuteReader();
            // Count(*) always returns exactly one row, so this Read succeeds even for an id that
            // has no rows at all; CouCount then becomes 0 and the inner loop never runs.
            if (arg3.Read())
            {
                CouCount = Convert.ToInt64(arg3[0]);
            }
            arg3.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Counts the rows of the highest id in group 1, with the literal 1 bound as the group
            // number. The result only sizes the first Spr array, and the loop replaces that array
            // for every group before anything is written into it.
            Cmd.CommandText = @"Select Count(*) from ArtListPos where id = ? and Cou = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            Cmd.Parameters.AddWithValue("@Cou", 1);
            SQLiteDataReader arg4 = Cmd.ExecuteReader();
            if (arg4.Read())
            {
                MaxPos = Convert.ToInt64(arg4[0]);
            }
            arg4.Close();
            // idx is an unsigned long used both as the array index and as the running row number
            // within a result set. Arrays accept it directly as an index, and PosLst is written
            // through an int cast.
            ulong idx = 0uL;
            string[] Spr = new string[MaxPos];
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Loads every distinct name of the highest id into PosLst. When MaxId or CouCount is
            // 0, the loops below never run, and these are the names PosLst holds afterwards for a
            // later search. Otherwise the first group overwrites them from index 0.
            Cmd.CommandText = @"Select distinct Pos from ArtListPos where id = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            arg2 = Cmd.ExecuteReader();
            while (arg2.Read())
            {
                // Writes start at index 0 on every load, and a name past the 600th slot throws
                // IndexOutOfRangeException on this line before PosLstlen is updated.
                PosLst[(int)idx] = arg2[0].ToString();
                idx += 1uL;
            }
            // Convert.ToInt32 turns the unsigned counter into the stored length. Because the array
            // has 600 slots, the counter cannot pass 600 without the write above throwing first.
            PosLstlen = Convert.ToInt32(idx);
            arg2.Close();
            // Visits every id from 1 up to the highest one, whether or not that id has rows in
            // ArtListPos. Ids are assumed to start at 1, so rows stored under id 0 or a negative
            // id are never read by this loop.
            for (long num = 1L; num <= MaxId; num++)
            {
                // Each id is split into CouCount groups numbered from 1. With MaxId 2 and CouCount
                // 3, the body runs 6 times, issues 18 queries on top of the 5 run before the loop,
                // and adds 6 Positions to Pose and to Pose1.
                for (long num2 = 1L; num2 <= CouCount; num2++)
                {
                    Cmd = new SQLiteCommand();
                    Cmd.Connection = Conn;
                    // Counting this group's rows first lets Spr be sized to exactly the number of
                    // rows the value query returns, since the value loop writes one Spr slot per
                    // row.
                    Cmd.CommandText = @"Select Count(*) from ArtListPos where id = ? and Cou = ?";
                    Cmd.Parameters.AddWithValue("@Id", num);
                    Cmd.Parameters.AddWithValue("@Cou", num2);
                    SQLiteDataReader arg5 = Cmd.ExecuteReader();
                    if (arg5.Read())
                    {
                        MaxPos = Convert.ToInt64(arg5[0]);
                    }
                    arg5.Close();
                    // A new array per group, sized to the count just read. The value query below
                    // must therefore return no more rows than that count, otherwise Spr[idx]
                    // throws IndexOutOfRangeException on the extra row.
                    Spr = new string[MaxPos];
                    Cmd = new SQLiteCommand();
                    Cmd.Connection = Conn;
                    // Reads this group's names into PosLst from index 0. Neither this query nor
                    // the value query below has an ORDER BY, so pairing name i with row i depends
                    // on SQLite returning both result sets of the same group in the same row
                    // order.
                    Cmd.CommandText = @"Select Pos from ArtListPos where id = ? and Cou = ?";
                    Cmd.Parameters.AddWithValue("@Id", num);
                    Cmd.Parameters.AddWithValue("@Cou", num2);
                    arg2 = Cmd.ExecuteReader();
                    // idx restarts at 0 for each group, so the names of every group begin at
                    // PosLst[0], matching the row numbering the value loop uses.
                    idx = 0uL;
                    while (arg2.Read())
                    {
                        PosLst[(int)idx] = arg2[0].ToString();
                        idx += 1uL;
                    }
                    // After the last group of the last id, PosLstlen and PosLst describe that one
                    // group. Those are the names a later GetDataFormSearchAsync call pairs with
                    // the rows of every group it reads.
                    PosLstlen = Convert.ToInt32(idx);
                    arg2.Close();
                    Cmd = new SQLiteCommand();
                    Cmd.Connection = Conn;
                    // Fetches every column of the group's rows. Only the column at index 4, the
                    // fifth one, is read below as the value. The names were already taken from the
                    // separate Pos query above.
                    Cmd.CommandText = @"Select * from ArtListPos where id = ? and cou = ?";
                    Cmd.Parameters.AddWithValue("@Id", num);
                    Cmd.Parameters.AddWithValue("@Cou", num2);
                    SQLiteDataReader arg6 = Cmd.ExecuteReader();
                    // Reset again because the name loop left idx at the group's name count. The
                    // value loop must start at row 0 so that it lines up with PosLst[0].
                    idx = 0uL;
                    // Created once per group, before any row is read. Every group therefore adds
                    // exactly one Position, even when it has no rows. Such a Position keeps
                    // whatever the Position constructor set, including sel and id, because those
                    // two are assigned only inside the row loop.
                    Position position = new Position();
                    while (arg6.Read())
                    {
                        // The row's value goes into Spr at the same index its name has in PosLst,
                        // so Spr[idx] and PosLst[idx] always describe one and the same row of the
                        // group.
                        Spr[idx] = arg6[4].ToString();
                        // These two assignments repeat on every row with the same values. One row
                        // is enough for them to take effect, and a Position from a group without
                        // rows never gets them.
                        position.sel = false;
                        position.id = num;
                        // A chain of independent if statements, not else-if. The row's name is
                        // compared with every literal below, 240 in all, even after a match. Since
                        // the literals all differ, at most one field is written per row. A name
                        // not in the chain, such as 072_21_1, writes no field and leaves the
                        // Position as it was. A CompareTo result of 0 is the equality test used
                        // throughout.
                        if (PosLst[idx].CompareTo("068") == 0)
                        {
                            // Spr[idx] is already a string, so ToString returns the same text. The
                            // cell was turned into text earlier by arg6[4].ToString(), so the
                            // field gets text whatever type SQLite stored, and a NULL cell arrives
                            // as an empty string.
                            position.p068 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_1") == 0)
                        {
                            // Example: a group whose names are 068, 069_1 and 070, with values A,
                            // B and C, ends with p068 set to A, p069_1 to B and p070 to C, and
                            // every other field as constructed.
                            position.p069_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_2") == 0)
                        {
                            position.p069_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_3") == 0)
                        {
                            position.p069_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_4") == 0)
                        {
                            position.p069_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_5") == 0)
                        {
                            position.p069_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_6") == 0)
                        {
                            position.p069_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_7") == 0)
                        {
                            position.p069_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_8") == 0)
                        {
                            position.p069_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_9") == 0)
                        {
                            position.p069_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("070") == 0)
                        {
                            position.p070 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("071") == 0)
                        {
                            position.p071 = Spr[idx].ToString();
                        }
                        // The 072 fields form a grid named 072_a_b. This stretch lists b from 1 to
                        // 9 and, within each b, a from 1 to 9. Entries with a from 10 to 20 follow
                        // further down, ordered by a first. The order of the checks does not
                        // change the result, because only one literal can equal a given name.
                        if (PosLst[idx].CompareTo("072_1_1") == 0)
                        {
                            position.p072_1_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_1") == 0)
                        {
                            position.p072_2_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_1") == 0)
                        {
                            position.p072_3_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_1") == 0)
                        {
                            position.p072_4_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_1") == 0)
                        {
                            position.p072_5_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_1") == 0)
                        {
                            position.p072_6_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_1") == 0)
                        {
                            position.p072_7_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_1") == 0)
                        {
                            position.p072_8_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_1") == 0)
                        {
                            position.p072_9_1 = Spr[idx].ToString();
                        }
                        // A row named 072_1_2 matches here and fills p072_1_2. Both numbers in the
                        // name select the field purely by text equality; no number is parsed or
                        // computed from the name.
                        if (PosLst[idx].CompareTo("072_1_2") == 0)
                        {
                            position.p072_1_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_2") == 0)
                        {
                            position.p072_2_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_2") == 0)
                        {
                            position.p072_3_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_2") == 0)
                        {
                            position.p072_4_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_2") == 0)
                        {
                            position.p072_5_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_2") == 0)
                        {
                            position.p072_6_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_2") == 0)
                        {
                            position.p072_7_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_2") == 0)
                        {
                            position.p072_8_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_2") == 0)
                        {
                            position.p072_9_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_3") == 0)
                        {
                            position.p072_1_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_3") == 0)
                        {
                            position.p072_2_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_3") == 0)
                        {
                            position.p072_3_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_3") == 0)
                        {
                            position.p072_4_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_3") == 0)
                        {
                            position.p072_5_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_3") == 0)
                        {
                            position.p072_6_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_3") == 0)
                        {
                            position.p072_7_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_3") == 0)
                        {
                            position.p072_8_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_3") == 0)
                        {
                            position.p072_9_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_4") == 0)
                        {
                            position.p072_1_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_4") == 0)
                        {
                            position.p072_2_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_4") == 0)
                        {
                            position.p072_3_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_4") == 0)
                        {
                            position.p072_4_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_4") == 0)
                        {
                            position.p072_5_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_4") == 0)
                        {
                            position.p072_6_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_4") == 0)
                        {
                            position.p072_7_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_4") == 0)
                        {
                            position.p072_8_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_4") == 0)
                        {
                            position.p072_9_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_5") == 0)
                        {
                            position.p072_1_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_5") == 0)
                        {
                            position.p072_2_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_5") == 0)
                        {
                            position.p072_3_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_5") == 0)
                        {
                            position.p072_4_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_5") == 0)
                        {
                            position.p072_5_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_5") == 0)
                        {
                            position.p072_6_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_5") == 0)
                        {
                            position.p072_7_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_5") == 0)
                        {
                            position.p072_8_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_5") == 0)
                        {
                            position.p072_9_5 = Spr[idx].ToString();
                        }
                        // Matching uses exact text, so a name written with different padding, such
                        // as 072_01_6 or 72_1_6, matches nothing here, and its value never reaches
                        // the Position.
                        if (PosLst[idx].CompareTo("072_1_6") == 0)
                        {
                            position.p072_1_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_6") == 0)
                        {
                            position.p072_2_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_6") == 0)
                        {
                            position.p072_3_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_6") == 0)
                        {
                            position.p072_4_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_6") == 0)
                        {
                            position.p072_5_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_6") == 0)
                        {
                            position.p072_6_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_6") == 0)
                        {
                            position.p072_7_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_6") == 0)
                        {
                            position.p072_8_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_6") == 0)
                        {
                            position.p072_9_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_7") == 0)
                        {
                            position.p072_1_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_7") == 0)
                        {
                            position.p072_2_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_7") == 0)
                        {
                            position.p072_3_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_7") == 0)
                        {
                            position.p072_4_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_7") == 0)
                        {
                            position.p072_5_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_7") == 0)
                        {
                            position.p072_6_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_7") == 0)
                        {
                            position.p072_7_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_7") == 0)
                        {
                            position.p072_8_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_7") == 0)
                        {
                            position.p072_9_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_8") == 0)
                        {
                            position.p072_1_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_8") == 0)
                        {
                            position.p072_2_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_8") == 0)
                        {
                            position.p072_3_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_8") == 0)
                        {
                            position.p072_4_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_8") == 0)
                        {
                            position.p072_5_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_8") == 0)
                        {
                            position.p072_6_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_8") == 0)
                        {
                            position.p072_7_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_8") == 0)
                        {
                            position.p072_8_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_8") == 0)
                        {
                            position.p072_9_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_9") == 0)
                        {
                            position.p072_1_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_9") == 0)
                        {
                            position.p072_2_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_9") == 0)
                        {
                            position.p072_3_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_9") == 0)
                        {
                            position.p072_4_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_9") == 0)
                        {
                            position.p072_5_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_9") == 0)
                        {
                            position.p072_6_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_9") == 0)
                        {
                            position.p072_7_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_9") == 0)
                        {
                            position.p072_8_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_9") == 0)
                        {
                            position.p072_9_9 = Spr[idx].ToString();
                        }
                        // From here the grid continues with a from 10 to 20, each with b from 1 to
                        // 9. For example, a row named 072_10_4 fills p072_10_4, and a row named
                        // 072_20_9 fills p072_20_9, the last field of the grid.
                        if (PosLst[idx].CompareTo("072_10_1") == 0)
                        {
                            position.p072_10_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_2") == 0)
                        {
                            position.p072_10_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_3") == 0)
                        {
                            position.p072_10_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_4") == 0)
                        {
                            position.p072_10_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_5") == 0)
                        {
                            position.p072_10_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_6") == 0)
                        {
                            position.p072_10_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_7") == 0)
                        {
                            position.p072_10_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_8") == 0)
                        {
                            position.p072_10_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_9") == 0)
                        {
                            position.p072_10_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_1") == 0)
                        {
                            position.p072_11_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_2") == 0)
                        {
                            position.p072_11_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_3") == 0)
                        {
                            position.p072_11_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_4") == 0)
                        {
                            position.p072_11_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_5") == 0)
                        {
                            position.p072_11_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_6") == 0)
                        {
                            position.p072_11_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_7") == 0)
                        {
                            position.p072_11_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_8") == 0)
                        {
                            position.p072_11_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_9") == 0)
                        {
                            position.p072_11_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_1") == 0)
                        {
                            position.p072_12_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_2") == 0)
                        {
                            position.p072_12_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_3") == 0)
                        {
                            position.p072_12_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_4") == 0)
                        {
                            position.p072_12_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_5") == 0)
                        {
                            position.p072_12_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_6") == 0)
                        {
                            position.p072_12_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_7") == 0)
                        {
                            position.p072_12_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_8") == 0)
                        {
                            position.p072_12_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_9") == 0)
                        {
                            position.p072_12_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_1") == 0)
                        {
                            position.p072_13_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_2") == 0)
                        {
                            position.p072_13_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_3") == 0)
                        {
                            position.p072_13_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_4") == 0)
                        {
                            position.p072_13_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_5") == 0)
                        {
                            position.p072_13_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_6") == 0)
                        {
                            position.p072_13_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_7") == 0)
                        {
                            position.p072_13_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_8") == 0)
                        {
                            position.p072_13_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_9") == 0)
                        {
                            position.p072_13_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_1") == 0)
                        {
                            position.p072_14_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_2") == 0)
                        {
                            position.p072_14_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_3") == 0)
                        {
                            position.p072_14_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_4") == 0)
                        {
                            position.p072_14_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_5") == 0)
                        {
                            position.p072_14_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_6") == 0)
                        {
                            position.p072_14_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_7") == 0)
                        {
                            position.p072_14_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_8") == 0)
                        {
                            position.p072_14_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_9") == 0)
                        {
                            position.p072_14_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_1") == 0)
                        {
                            position.p072_15_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_2") == 0)
                        {
                            position.p072_15_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_3") == 0)
                        {
                            position.p072_15_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_4") == 0)
                        {
                            position.p072_15_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_5") == 0)
                        {
                            position.p072_15_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_6") == 0)
                        {
                            position.p072_15_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_7") == 0)
                        {
                            position.p072_15_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_8") == 0)
                        {
                            position.p072_15_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_9") == 0)
                        {
                            position.p072_15_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_1") == 0)
                        {
                            position.p072_16_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_2") == 0)
                        {
                            position.p072_16_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_3") == 0)
                        {
                            position.p072_16_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_4") == 0)
                        {
                            position.p072_16_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_5") == 0)
                        {
                            position.p072_16_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_6") == 0)
                        {
                            position.p072_16_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_7") == 0)
                        {
                            position.p072_16_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_8") == 0)
                        {
                            position.p072_16_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_9") == 0)
                        {
                            position.p072_16_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_1") == 0)
                        {
                            position.p072_17_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_2") == 0)
                        {
                            position.p072_17_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_3") == 0)
                        {
                            position.p072_17_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_4") == 0)
                        {
                            position.p072_17_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_5") == 0)
                        {
                            position.p072_17_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_6") == 0)
                        {
                            position.p072_17_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_7") == 0)
                        {
                            position.p072_17_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_8") == 0)
                        {
                            position.p072_17_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_9") == 0)
                        {
                            position.p072_17_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_1") == 0)
                        {
                            position.p072_18_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_2") == 0)
                        {
                            position.p072_18_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_3") == 0)
                        {
                            position.p072_18_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_4") == 0)
                        {
                            position.p072_18_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_5") == 0)
                        {
                            position.p072_18_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_6") == 0)
                        {
                            position.p072_18_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_7") == 0)
                        {
                            position.p072_18_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_8") == 0)
                        {
                            position.p072_18_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_9") == 0)
                        {
                            position.p072_18_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_1") == 0)
                        {
                            position.p072_19_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_2") == 0)
                        {
                            position.p072_19_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_3") == 0)
                        {
                            position.p072_19_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_4") == 0)
                        {
                            position.p072_19_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_5") == 0)
                        {
                            position.p072_19_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_6") == 0)
                        {
                            position.p072_19_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_7") == 0)
                        {
                            position.p072_19_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_8") == 0)
                        {
                            position.p072_19_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_9") == 0)
                        {
                            position.p072_19_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_1") == 0)
                        {
                            position.p072_20_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_2") == 0)
                        {
                            position.p072_20_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_3") == 0)
                        {
                            position.p072_20_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_4") == 0)
                        {
                            position.p072_20_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_5") == 0)
                        {
                            position.p072_20_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_6") == 0)
                        {
                            position.p072_20_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_7") == 0)
                        {
                            position.p072_20_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_8") == 0)
                        {
                            position.p072_20_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_9") == 0)
                        {
                            position.p072_20_9 = Spr[idx].ToString();
                        }
                        // After the grid, the chain continues with names from 073 up to 105.
                        // Numbers 069, 072, 076, 077, 079, 080, 091, 095 and 097 appear only with
                        // suffixes, and every other number from 068 to 105 appears only as a plain
                        // name.
                        if (PosLst[idx].CompareTo("073") == 0)
                        {
                            position.p073 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("074") == 0)
                        {
                            position.p074 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("075") == 0)
                        {
                            position.p075 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("076_1") == 0)
                        {
                            position.p076_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("076_2") == 0)
                        {
                            position.p076_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("077_1") == 0)
                        {
                            position.p077_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("077_2") == 0)
                        {
                            position.p077_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("078") == 0)
                        {
                            position.p078 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("079_1") == 0)
                        {
                            position.p079_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("079_2") == 0)
                        {
                            position.p079_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_1") == 0)
                        {
                            position.p080_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_2") == 0)
                        {
                            position.p080_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_3") == 0)
                        {
                            position.p080_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("081") == 0)
                        {
                            position.p081 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("082") == 0)
                        {
                            position.p082 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("083") == 0)
                        {
                            position.p083 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("084") == 0)
                        {
                            position.p084 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("085") == 0)
                        {
                            position.p085 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("086") == 0)
                        {
                            position.p086 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("087") == 0)
                        {
                            position.p087 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("088") == 0)
                        {
                            position.p088 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("089") == 0)
                        {
                            position.p089 = Spr[idx].ToString();
                        }
                        // A row named 090 fills p090. The bare numbers 091 and 095 match nothing,
                        // since only their suffixed forms are in the chain.
                        if (PosLst[idx].CompareTo("090") == 0)
                        {
                            position.p090 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("091_1") == 0)
                        {
                            position.p091_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("091_2") == 0)
                        {
                            position.p091_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("092") == 0)
                        {
                            position.p092 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("093") == 0)
                        {
                            position.p093 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("094") == 0)
                        {
                            position.p094 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("095_1") == 0)
                        {
                            position.p095_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("095_2") == 0)
                        {
                            position.p095_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("096") == 0)
                        {
                            position.p096 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_1") == 0)
                        {
                            position.p097_1 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_2") == 0)
                        {
                            position.p097_2 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_3") == 0)
                        {
                            position.p097_3 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_4") == 0)
                        {
                            position.p097_4 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_5") == 0)
                        {
                            position.p097_5 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_6") == 0)
                        {
                            position.p097_6 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_7") == 0)
                        {
                            position.p097_7 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_8") == 0)
                        {
                            position.p097_8 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_9") == 0)
                        {
                            position.p097_9 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("098") == 0)
                        {
                            position.p098 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("099") == 0)
                        {
                            position.p099 = Spr[idx].ToString();
                        }
                        // Names 100 to 105 are compared as three-digit text without padding, so a
                        // row named 0100 would match none of these literals.
                        if (PosLst[idx].CompareTo("100") == 0)
                        {
                            position.p100 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("101") == 0)
                        {
                            position.p101 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("102") == 0)
                        {
                            position.p102 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("103") == 0)
                        {
                            position.p103 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("104") == 0)
                        {
                            position.p104 = Spr[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("105") == 0)
                        {
                            position.p105 = Spr[idx].ToString();
                        }
                        ObservableCollection<Spalte> spalten = spa;
                        Spalte value = new Spalte
                        {
                            Wert = Spr[idx].ToString()
                        };
                        spalten.Add(value);
                        // idx advances after every row, whether a name matched or not, which keeps
                        // PosLst, Spr and the row number in step for the next row.
                        idx += 1uL;
                    }
                    // The same Position object goes into Pose and Pose1, so a change made through
                    // one collection, for example setting sel, is visible through the other.
                    Pose.Add(position);
                    Pose1.Add(position) ;
                    // The reader is closed before the next group creates a new command on the same
                    // connection, so at most one reader from this loop is open at a time.
                    arg6.Close();
                }
            }
            Conn.Close();
            // Returns the shared Pose field itself, typed as Collection<Position>.
            // ObservableCollection derives from Collection, so a caller that keeps this reference
            // also sees later additions made by GetDataFormSearchAsync.
            return Pose;
        }

        /// <summary>
        /// Loads only the name list. It empties Pose1 and Kopfe1, reads the highest id, and writes
        /// that id's distinct names into PosLst and PosLstlen. It builds no Positions, so
        /// afterwards Pose1 and Kopfe1 stay empty and Pose is unchanged.
        /// </summary>
        public void GetDataFormExcelAsync1()
        {
            long MaxId = 0;
            long MaxCou = 0;
            long MaxPos = 0;
            long CouCount = 0;
            ObservableCollection<Spalte> spa = new ObservableCollection<Spalte>();
            ObservableCollection<Kopf> kop = new ObservableCollection<Kopf>();

            Pose1 = new List<Position>();
            Kopfe1 = new List<Kopf>();
           
            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                MaxId = Convert.ToInt64(arg[0]);
            }
            ulong idx = 0uL;            
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Reads the distinct names of the highest id only. GetDataFormSearchAsync later pairs
            // these names by index with the rows of every group of every id, so the order returned
            // here has to match the row order within each of those groups.
            Cmd.CommandText = @"Select distinct Pos from ArtListPos where id = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            while (arg2.Read())
            {
                PosLst[(int)idx] = arg2[0].ToString();
                idx += 1uL;
            }
            PosLstlen = Convert.ToInt32(idx);
            arg2.Close();
            // The connection is closed before returning, so the next loader can open it again from
            // a closed state.
            Conn.Close();

        }

        
        /// <summary>
        /// Loads the same distinct names as GetDataFormExcelAsync1, but without emptying Pose1 or
        /// Kopfe1. That lets it run before GetDataFormSearchAsync without discarding results
        /// already held in those lists.
        /// </summary>
        public void GetDataFormPosLstAsync()
        {
            long MaxId = 0;
            long MaxCou = 0;
            long MaxPos = 0;
            long CouCount = 0;
            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // With an empty ArtListKopf, MaxId stays 0 and the next query asks for id 0. That
            // query finds nothing, so PosLst keeps its old entries and PosLstlen becomes 0.
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                MaxId = Convert.ToInt64(arg[0]);
            }
            arg.Close();
            ulong idx = 0uL;
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select distinct Pos from ArtListPos where id = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            while (arg2.Read())
            {
                PosLst[(int)idx] = arg2[0].ToString();
                idx += 1uL;
            }
            // PosLstlen is set from the number of rows just read. A shorter result than in an
            // earlier load leaves older names past this length in PosLst, and a search still
            // reaches them for any extra rows.
            PosLstlen = Convert.ToInt32(idx);
            arg2.Close();
            Conn.Close();
        }

        /// <summary>
        /// Filters groups. For every id from 1 to the highest and every group from 1 to CouCount,
        /// it reads the rows once and fills a Position the same way GetDataFormExcelAsync does. It
        /// adds the Position to Pose only when some value contains text1 and some value, possibly
        /// in another row, contains text2; an empty text counts as found. Names come from PosLst as
        /// left by an earlier load, not from the group itself, and Pose is not cleared first, so
        /// matches are appended to what it already holds.
        /// </summary>
        public Collection<Position> GetDataFormSearchAsync(string text1, string text2)
        {
            long MaxId = 0;
            long MaxCou = 0;
            long MaxPos = 0;
            long CouCount = 0;
            ObservableCollection<Spalte> spa = new ObservableCollection<Spalte>();

            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                MaxId = Convert.ToInt64(arg[0]);
            }
            arg.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select Cou FROM ArtListPos  where id = ? order by cou desc ";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            if (arg2.Read())
            {
                MaxCou = Convert.ToInt64(arg2[0]);
            }
            arg2.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Here the group count comes from rows named 068, not 072_1_1 as in
            // GetDataFormExcelAsync. The two methods therefore walk a different number of groups
            // per id whenever those two names do not occur in the same groups of the highest id.
            Cmd.CommandText = @"Select Count(*) from ArtListPos where id = ? and POS = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            // Example: if the highest id has a row named 068 in groups 1 to 4, CouCount is 4, and
            // every id is searched in groups 1 to 4.
            Cmd.Parameters.AddWithValue("@Pos", "068");
            SQLiteDataReader arg3 = Cmd.ExecuteReader();
            if (arg3.Read())
            {
                CouCount = Convert.ToInt64(arg3[0]);
            }
            arg3.Close();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select Count(*) from ArtListPos where id = ? and Cou = ?";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            Cmd.Parameters.AddWithValue("@Cou", 1);
            SQLiteDataReader arg4 = Cmd.ExecuteReader();
            if (arg4.Read())
            {
                MaxPos = Convert.ToInt64(arg4[0]);
            }
            arg4.Close();

            ulong idx = 0uL;
            string[] Spr = new string[MaxPos];
            // Search has a slot for each PosLst entry, the names that row idx of every group is
            // matched against, and is reused for every group.
            string[] Search = new string[PosLst.Length];

            // Unlike GetDataFormExcelAsync, each group costs one query here, because neither a row
            // count nor the names are read per group. With MaxId 3 and CouCount 4, that is 12
            // queries after the 4 run above.
            for (long num = 1L; num <= MaxId; num++)
            {
                for (long num2 = 1L; num2 <= CouCount; num2++)
                {
                    Cmd = new SQLiteCommand();
                    Cmd.Connection = Conn;
                    // A row at index i always goes to the field named by PosLst[i], whatever the
                    // row's own Pos column holds. A row past the names last loaded is matched
                    // against leftovers from an earlier load. A row past every name ever written
                    // finds null, and CompareTo on it throws NullReferenceException.
                    Cmd.CommandText = @"Select * from ArtListPos where id = ? and cou = ?";
                    Cmd.Parameters.AddWithValue("@Id", num);
                    Cmd.Parameters.AddWithValue("@Cou", num2);
                    SQLiteDataReader arg5 = Cmd.ExecuteReader();
                    idx = 0uL;
                    // flag records whether text1 has been found in any row so far, and flag2 does
                    // the same for text2. Both start false for each group, so a group with no rows
                    // is never added.
                    bool flag = false;
                    bool flag2 = false;
                    Position position = new Position();
                    while (arg5.Read())
                    {
                        // Values are kept as text, and a NULL cell becomes an empty string through
                        // ToString. An empty string still matches an empty search text but no
                        // non-empty one.
                        Search[idx] = arg5[4].ToString();
                        // string.Contains is an ordinal, case-sensitive test, so text1 ab is found
                        // in xaby but not in xABy. Contains runs before the empty-text check, so a
                        // null text1 reaches it and throws ArgumentNullException.
                        if (Search[idx].Contains(text1) || text1 == "")
                        {
                            flag = true;
                        }
                        // flag2 is tested independently of flag, so the two texts may be found in
                        // different rows. With text1 12 and text2 Z, a group holding X12 in one
                        // row and Zeta in another is kept.
                        if (Search[idx].Contains(text2) || text2 == "")
                        {
                            flag2 = true;
                        }
                        // sel and id are set on every row, so any Position that passes the filter
                        // has both set. A group without rows never reaches here and is dropped by
                        // the flags anyway.
                        position.sel = false;
                        position.id = num;
                        // The chain below matches the one in GetDataFormExcelAsync and fills the
                        // same fields. The only difference is that the values come from Search and
                        // the names from whatever PosLst held when the search began.
                        if (PosLst[idx].CompareTo("068") == 0)
                        {
                            position.p068 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_1") == 0)
                        {
                            position.p069_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_2") == 0)
                        {
                            position.p069_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_3") == 0)
                        {
                            position.p069_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_4") == 0)
                        {
                            position.p069_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_5") == 0)
                        {
                            position.p069_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_6") == 0)
                        {
                            position.p069_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_7") == 0)
                        {
                            position.p069_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_8") == 0)
                        {
                            position.p069_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("069_9") == 0)
                        {
                            position.p069_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("070") == 0)
                        {
                            position.p070 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("071") == 0)
                        {
                            position.p071 = Search[idx].ToString();
                        }
                        // For instance, with PosLst[5] equal to 072_1_1, the sixth row of every
                        // group fills p072_1_1, whichever id or group that row belongs to.
                        if (PosLst[idx].CompareTo("072_1_1") == 0)
                        {
                            position.p072_1_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_1") == 0)
                        {
                            position.p072_2_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_1") == 0)
                        {
                            position.p072_3_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_1") == 0)
                        {
                            position.p072_4_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_1") == 0)
                        {
                            position.p072_5_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_1") == 0)
                        {
                            position.p072_6_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_1") == 0)
                        {
                            position.p072_7_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_1") == 0)
                        {
                            position.p072_8_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_1") == 0)
                        {
                            position.p072_9_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_2") == 0)
                        {
                            position.p072_1_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_2") == 0)
                        {
                            position.p072_2_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_2") == 0)
                        {
                            position.p072_3_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_2") == 0)
                        {
                            position.p072_4_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_2") == 0)
                        {
                            position.p072_5_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_2") == 0)
                        {
                            position.p072_6_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_2") == 0)
                        {
                            position.p072_7_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_2") == 0)
                        {
                            position.p072_8_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_2") == 0)
                        {
                            position.p072_9_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_3") == 0)
                        {
                            position.p072_1_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_3") == 0)
                        {
                            position.p072_2_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_3") == 0)
                        {
                            position.p072_3_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_3") == 0)
                        {
                            position.p072_4_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_3") == 0)
                        {
                            position.p072_5_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_3") == 0)
                        {
                            position.p072_6_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_3") == 0)
                        {
                            position.p072_7_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_3") == 0)
                        {
                            position.p072_8_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_3") == 0)
                        {
                            position.p072_9_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_4") == 0)
                        {
                            position.p072_1_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_4") == 0)
                        {
                            position.p072_2_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_4") == 0)
                        {
                            position.p072_3_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_4") == 0)
                        {
                            position.p072_4_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_4") == 0)
                        {
                            position.p072_5_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_4") == 0)
                        {
                            position.p072_6_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_4") == 0)
                        {
                            position.p072_7_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_4") == 0)
                        {
                            position.p072_8_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_4") == 0)
                        {
                            position.p072_9_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_5") == 0)
                        {
                            position.p072_1_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_5") == 0)
                        {
                            position.p072_2_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_5") == 0)
                        {
                            position.p072_3_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_5") == 0)
                        {
                            position.p072_4_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_5") == 0)
                        {
                            position.p072_5_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_5") == 0)
                        {
                            position.p072_6_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_5") == 0)
                        {
                            position.p072_7_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_5") == 0)
                        {
                            position.p072_8_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_5") == 0)
                        {
                            position.p072_9_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_6") == 0)
                        {
                            position.p072_1_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_6") == 0)
                        {
                            position.p072_2_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_6") == 0)
                        {
                            position.p072_3_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_6") == 0)
                        {
                            position.p072_4_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_6") == 0)
                        {
                            position.p072_5_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_6") == 0)
                        {
                            position.p072_6_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_6") == 0)
                        {
                            position.p072_7_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_6") == 0)
                        {
                            position.p072_8_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_6") == 0)
                        {
                            position.p072_9_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_7") == 0)
                        {
                            position.p072_1_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_7") == 0)
                        {
                            position.p072_2_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_7") == 0)
                        {
                            position.p072_3_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_7") == 0)
                        {
                            position.p072_4_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_7") == 0)
                        {
                            position.p072_5_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_7") == 0)
                        {
                            position.p072_6_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_7") == 0)
                        {
                            position.p072_7_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_7") == 0)
                        {
                            position.p072_8_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_7") == 0)
                        {
                            position.p072_9_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_8") == 0)
                        {
                            position.p072_1_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_8") == 0)
                        {
                            position.p072_2_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_8") == 0)
                        {
                            position.p072_3_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_8") == 0)
                        {
                            position.p072_4_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_8") == 0)
                        {
                            position.p072_5_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_8") == 0)
                        {
                            position.p072_6_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_8") == 0)
                        {
                            position.p072_7_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_8") == 0)
                        {
                            position.p072_8_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_8") == 0)
                        {
                            position.p072_9_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_1_9") == 0)
                        {
                            position.p072_1_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_2_9") == 0)
                        {
                            position.p072_2_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_3_9") == 0)
                        {
                            position.p072_3_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_4_9") == 0)
                        {
                            position.p072_4_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_5_9") == 0)
                        {
                            position.p072_5_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_6_9") == 0)
                        {
                            position.p072_6_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_7_9") == 0)
                        {
                            position.p072_7_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_8_9") == 0)
                        {
                            position.p072_8_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_9_9") == 0)
                        {
                            position.p072_9_9 = Search[idx].ToString();
                        }
                        // A hit on the value stored at the index of 072_10_1 still fills p072_10_1
                        // like any other row. Whether text is found does not change which field
                        // receives the value.
                        if (PosLst[idx].CompareTo("072_10_1") == 0)
                        {
                            position.p072_10_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_2") == 0)
                        {
                            position.p072_10_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_3") == 0)
                        {
                            position.p072_10_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_4") == 0)
                        {
                            position.p072_10_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_5") == 0)
                        {
                            position.p072_10_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_6") == 0)
                        {
                            position.p072_10_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_7") == 0)
                        {
                            position.p072_10_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_8") == 0)
                        {
                            position.p072_10_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_10_9") == 0)
                        {
                            position.p072_10_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_1") == 0)
                        {
                            position.p072_11_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_2") == 0)
                        {
                            position.p072_11_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_3") == 0)
                        {
                            position.p072_11_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_4") == 0)
                        {
                            position.p072_11_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_5") == 0)
                        {
                            position.p072_11_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_6") == 0)
                        {
                            position.p072_11_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_7") == 0)
                        {
                            position.p072_11_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_8") == 0)
                        {
                            position.p072_11_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_11_9") == 0)
                        {
                            position.p072_11_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_1") == 0)
                        {
                            position.p072_12_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_2") == 0)
                        {
                            position.p072_12_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_3") == 0)
                        {
                            position.p072_12_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_4") == 0)
                        {
                            position.p072_12_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_5") == 0)
                        {
                            position.p072_12_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_6") == 0)
                        {
                            position.p072_12_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_7") == 0)
                        {
                            position.p072_12_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_8") == 0)
                        {
                            position.p072_12_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_12_9") == 0)
                        {
                            position.p072_12_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_1") == 0)
                        {
                            position.p072_13_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_2") == 0)
                        {
                            position.p072_13_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_3") == 0)
                        {
                            position.p072_13_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_4") == 0)
                        {
                            position.p072_13_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_5") == 0)
                        {
                            position.p072_13_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_6") == 0)
                        {
                            position.p072_13_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_7") == 0)
                        {
                            position.p072_13_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_8") == 0)
                        {
                            position.p072_13_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_13_9") == 0)
                        {
                            position.p072_13_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_1") == 0)
                        {
                            position.p072_14_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_2") == 0)
                        {
                            position.p072_14_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_3") == 0)
                        {
                            position.p072_14_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_4") == 0)
                        {
                            position.p072_14_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_5") == 0)
                        {
                            position.p072_14_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_6") == 0)
                        {
                            position.p072_14_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_7") == 0)
                        {
                            position.p072_14_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_8") == 0)
                        {
                            position.p072_14_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_14_9") == 0)
                        {
                            position.p072_14_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_1") == 0)
                        {
                            position.p072_15_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_2") == 0)
                        {
                            position.p072_15_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_3") == 0)
                        {
                            position.p072_15_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_4") == 0)
                        {
                            position.p072_15_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_5") == 0)
                        {
                            position.p072_15_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_6") == 0)
                        {
                            position.p072_15_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_7") == 0)
                        {
                            position.p072_15_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_8") == 0)
                        {
                            position.p072_15_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_15_9") == 0)
                        {
                            position.p072_15_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_1") == 0)
                        {
                            position.p072_16_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_2") == 0)
                        {
                            position.p072_16_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_3") == 0)
                        {
                            position.p072_16_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_4") == 0)
                        {
                            position.p072_16_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_5") == 0)
                        {
                            position.p072_16_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_6") == 0)
                        {
                            position.p072_16_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_7") == 0)
                        {
                            position.p072_16_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_8") == 0)
                        {
                            position.p072_16_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_16_9") == 0)
                        {
                            position.p072_16_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_1") == 0)
                        {
                            position.p072_17_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_2") == 0)
                        {
                            position.p072_17_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_3") == 0)
                        {
                            position.p072_17_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_4") == 0)
                        {
                            position.p072_17_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_5") == 0)
                        {
                            position.p072_17_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_6") == 0)
                        {
                            position.p072_17_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_7") == 0)
                        {
                            position.p072_17_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_8") == 0)
                        {
                            position.p072_17_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_17_9") == 0)
                        {
                            position.p072_17_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_1") == 0)
                        {
                            position.p072_18_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_2") == 0)
                        {
                            position.p072_18_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_3") == 0)
                        {
                            position.p072_18_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_4") == 0)
                        {
                            position.p072_18_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_5") == 0)
                        {
                            position.p072_18_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_6") == 0)
                        {
                            position.p072_18_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_7") == 0)
                        {
                            position.p072_18_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_8") == 0)
                        {
                            position.p072_18_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_18_9") == 0)
                        {
                            position.p072_18_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_1") == 0)
                        {
                            position.p072_19_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_2") == 0)
                        {
                            position.p072_19_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_3") == 0)
                        {
                            position.p072_19_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_4") == 0)
                        {
                            position.p072_19_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_5") == 0)
                        {
                            position.p072_19_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_6") == 0)
                        {
                            position.p072_19_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_7") == 0)
                        {
                            position.p072_19_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_8") == 0)
                        {
                            position.p072_19_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_19_9") == 0)
                        {
                            position.p072_19_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_1") == 0)
                        {
                            position.p072_20_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_2") == 0)
                        {
                            position.p072_20_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_3") == 0)
                        {
                            position.p072_20_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_4") == 0)
                        {
                            position.p072_20_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_5") == 0)
                        {
                            position.p072_20_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_6") == 0)
                        {
                            position.p072_20_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_7") == 0)
                        {
                            position.p072_20_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_8") == 0)
                        {
                            position.p072_20_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("072_20_9") == 0)
                        {
                            position.p072_20_9 = Search[idx].ToString();
                        }
                        // Fields from p073 onward are filled the same way. A hit in one of these
                        // rows counts exactly like a hit in the 072 grid, because flag and flag2
                        // are set before the chain and look only at the value.
                        if (PosLst[idx].CompareTo("073") == 0)
                        {
                            position.p073 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("074") == 0)
                        {
                            position.p074 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("075") == 0)
                        {
                            position.p075 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("076_1") == 0)
                        {
                            position.p076_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("076_2") == 0)
                        {
                            position.p076_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("077_1") == 0)
                        {
                            position.p077_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("077_2") == 0)
                        {
                            position.p077_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("078") == 0)
                        {
                            position.p078 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("079_1") == 0)
                        {
                            position.p079_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("079_2") == 0)
                        {
                            position.p079_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_1") == 0)
                        {
                            position.p080_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_2") == 0)
                        {
                            position.p080_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("080_3") == 0)
                        {
                            position.p080_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("081") == 0)
                        {
                            position.p081 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("082") == 0)
                        {
                            position.p082 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("083") == 0)
                        {
                            position.p083 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("084") == 0)
                        {
                            position.p084 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("085") == 0)
                        {
                            position.p085 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("086") == 0)
                        {
                            position.p086 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("087") == 0)
                        {
                            position.p087 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("088") == 0)
                        {
                            position.p088 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("089") == 0)
                        {
                            position.p089 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("090") == 0)
                        {
                            position.p090 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("091_1") == 0)
                        {
                            position.p091_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("091_2") == 0)
                        {
                            position.p091_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("092") == 0)
                        {
                            position.p092 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("093") == 0)
                        {
                            position.p093 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("094") == 0)
                        {
                            position.p094 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("095_1") == 0)
                        {
                            position.p095_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("095_2") == 0)
                        {
                            position.p095_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("096") == 0)
                        {
                            position.p096 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_1") == 0)
                        {
                            position.p097_1 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_2") == 0)
                        {
                            position.p097_2 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_3") == 0)
                        {
                            position.p097_3 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_4") == 0)
                        {
                            position.p097_4 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_5") == 0)
                        {
                            position.p097_5 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_6") == 0)
                        {
                            position.p097_6 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_7") == 0)
                        {
                            position.p097_7 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_8") == 0)
                        {
                            position.p097_8 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("097_9") == 0)
                        {
                            position.p097_9 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("098") == 0)
                        {
                            position.p098 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("099") == 0)
                        {
                            position.p099 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("100") == 0)
                        {
                            position.p100 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("101") == 0)
                        {
                            position.p101 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("102") == 0)
                        {
                            position.p102 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("103") == 0)
                        {
                            position.p103 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("104") == 0)
                        {
                            position.p104 = Search[idx].ToString();
                        }
                        if (PosLst[idx].CompareTo("105") == 0)
                        {
                            position.p105 = Search[idx].ToString();
                        }
                        ObservableCollection<Spalte> spalten = spa;
                        Spalte value = new Spalte
                        {
                            Wert = Search[idx].ToString()
                        };
                        spalten.Add(value);
                        idx += 1uL;
                    }
                    // Only groups in which both texts were found are added. With text1 empty and
                    // text2 Q, every group with a value containing Q is kept. With both texts
                    // empty, every group with at least one row is kept.
                    if (flag && flag2)
                    {
                        // Pose1 is not touched here, so after a search Pose1 still holds the
                        // Positions of the last GetDataFormExcelAsync call, while Pose holds those
                        // plus the matches.
                        Pose.Add(position);
                    }
                    // Closing the reader before the next group builds its command keeps at most
                    // one reader from this loop open on the connection.
                    arg5.Close();
                }
            }
            Conn.Close();
            // Returns the same Pose instance that GetDataFormExcelAsync returns, so the results of
            // both methods accumulate in a single collection.
            return Pose;
        }

        /// <summary>
        /// Builds one Kopf per id from 1 to the highest id in ArtListKopf and returns them in a new
        /// collection. The names are read once, from the rows of the highest id, into KopfLst. For
        /// every id, the rows are then read, and the value at index i, taken from column index 2,
        /// goes to the field named KopfLst[i]. Each Kopf is also added to Kopfe1, which is emptied
        /// first.
        /// </summary>
        public Collection<Kopf> GetDataFormKopfAsync()
        {
            
            long MaxId = 0;
            // Spr has 100 slots and is reused for every id. An id with more than 100 rows throws
            // IndexOutOfRangeException at its 101st row.
            string[] Spr = new string[100];
            // A new collection per call, unlike Pose, so Kopf objects from earlier calls do not
            // pile up in the returned collection.
            ObservableCollection<Kopf> kop = new ObservableCollection<Kopf>();

            Kopfe1 = new List<Kopf>();

            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // Same highest-id lookup as in the Position loaders. With an empty table, MaxId stays
            // 0, KopfLst is left as it was, KopfLstlen becomes 0, and an empty collection is
            // returned.
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                MaxId = Convert.ToInt64(arg[0]);
            }
            arg.Close();
            ulong idx = 0uL;
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // No ORDER BY and no DISTINCT: every row of the highest id contributes its name in the
            // order SQLite returns it. That order is reused for every id, so each id's rows must
            // come back in the same order for values to reach the fields their names describe.
            Cmd.CommandText = @"Select Pos from ArtListKopf where id = ? ";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            while (arg2.Read())
            {
                // KopfLst has 200 slots, so the highest id may have at most 200 rows here before
                // the write throws IndexOutOfRangeException.
                KopfLst[(int)idx] = arg2[0].ToString();
                idx += 1uL;
            }
            arg2.Close();
            // KopfLstlen is set before the id loop, so while the ids are walked it reflects the
            // names of the highest id only.
            KopfLstlen = Convert.ToInt32(idx);
            // Ids are walked from 1 regardless of gaps. An id with no rows still yields a Kopf,
            // whose idk is set but whose other fields stay as constructed.
            for (long num = 1L; num <= MaxId; num++)
            {
                Cmd = new SQLiteCommand();
                Cmd.Connection = Conn;
                // Fetches every column of the id's rows, but only the value column at index 2 is
                // read below. The names are not read per id; they come from KopfLst.
                Cmd.CommandText = @"Select * from ArtListKopf where id = ? ";
                Cmd.Parameters.AddWithValue("@Id", num);
                SQLiteDataReader arg3 = Cmd.ExecuteReader();
                idx = 0uL;
                Kopf kopf = new Kopf();
                // idk is assigned before the row loop, unlike id on Position, so even an id
                // without rows carries its number into the returned Kopf.
                kopf.idk = num;
                while (arg3.Read())
                {
                    // Column index 2, the third column, holds the value. ToString turns the cell
                    // into text, and a NULL cell into an empty string.
                    Spr[idx] = arg3[2].ToString();
                    // An independent if for each name: the row's name is compared with all 109
                    // literals, and at most one field is set. Example: with KopfLst holding 00A at
                    // index 0 and 001 at index 1, the first row of every id fills p00A and the
                    // second fills p001.
                    if (KopfLst[idx].CompareTo("00A") == 0)
                    {
                        kopf.p00A = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00B") == 0)
                    {
                        kopf.p00B = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00C") == 0)
                    {
                        kopf.p00C = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00D") == 0)
                    {
                        kopf.p00D = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00E") == 0)
                    {
                        kopf.p00E = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00F") == 0)
                    {
                        kopf.p00F = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00G") == 0)
                    {
                        kopf.p00G = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00H") == 0)
                    {
                        kopf.p00H = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00I") == 0)
                    {
                        kopf.p00I = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00J") == 0)
                    {
                        kopf.p00J = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00K") == 0)
                    {
                        kopf.p00K = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00L") == 0)
                    {
                        kopf.p00L = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00M") == 0)
                    {
                        kopf.p00M = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00N") == 0)
                    {
                        kopf.p00N = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00O") == 0)
                    {
                        kopf.p00O = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00P") == 0)
                    {
                        kopf.p00P = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00Q") == 0)
                    {
                        kopf.p00Q = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00R") == 0)
                    {
                        kopf.p00R = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00S") == 0)
                    {
                        kopf.p00S = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00T") == 0)
                    {
                        kopf.p00T = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00U") == 0)
                    {
                        kopf.p00U = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00V") == 0)
                    {
                        kopf.p00V = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00W") == 0)
                    {
                        kopf.p00W = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00X") == 0)
                    {
                        kopf.p00X = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00Y") == 0)
                    {
                        kopf.p00Y = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("00Z") == 0)
                    {
                        kopf.p00Z = Spr[idx].ToString();
                    }
                    // The digit names start here, after the letter names 00A to 00Z. Comparison is
                    // by whole text, so 001 and 00A can never match the same row.
                    if (KopfLst[idx].CompareTo("001") == 0)
                    {
                        kopf.p001 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("002") == 0)
                    {
                        kopf.p002 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("003") == 0)
                    {
                        kopf.p003 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("004") == 0)
                    {
                        kopf.p004 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("005") == 0)
                    {
                        kopf.p005 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("006") == 0)
                    {
                        kopf.p006 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("007") == 0)
                    {
                        kopf.p007 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("008") == 0)
                    {
                        kopf.p008 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("009") == 0)
                    {
                        kopf.p009 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("010") == 0)
                    {
                        kopf.p010 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("011") == 0)
                    {
                        kopf.p011 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("012") == 0)
                    {
                        kopf.p012 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("013") == 0)
                    {
                        kopf.p013 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("014") == 0)
                    {
                        kopf.p014 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("015") == 0)
                    {
                        kopf.p015 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("016") == 0)
                    {
                        kopf.p016 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("017") == 0)
                    {
                        kopf.p017 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("018") == 0)
                    {
                        kopf.p018 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("019") == 0)
                    {
                        kopf.p019 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("020") == 0)
                    {
                        kopf.p020 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("021") == 0)
                    {
                        kopf.p021 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("022") == 0)
                    {
                        kopf.p022 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("023") == 0)
                    {
                        kopf.p023 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("024") == 0)
                    {
                        kopf.p024 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("025") == 0)
                    {
                        kopf.p025 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("026") == 0)
                    {
                        kopf.p026 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("027") == 0)
                    {
                        kopf.p027 = Spr[idx].ToString();
                    }
                    // Suffixed names 028_1 to 028_9 each have their own field. A bare 028 is not
                    // in the chain and fills nothing.
                    if (KopfLst[idx].CompareTo("028_1") == 0)
                    {
                        kopf.p028_1 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_2") == 0)
                    {
                        kopf.p028_2 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_3") == 0)
                    {
                        kopf.p028_3 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_4") == 0)
                    {
                        kopf.p028_4 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_5") == 0)
                    {
                        kopf.p028_5 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_6") == 0)
                    {
                        kopf.p028_6 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_7") == 0)
                    {
                        kopf.p028_7 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_8") == 0)
                    {
                        kopf.p028_8 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("028_9") == 0)
                    {
                        kopf.p028_9 = Spr[idx].ToString();
                    }
                    // A row named 035 fills p035. Every number from 001 to 067 except 028 and 043
                    // appears in the chain as a plain name.
                    if (KopfLst[idx].CompareTo("029") == 0)
                    {
                        kopf.p029 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("030") == 0)
                    {
                        kopf.p030 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("031") == 0)
                    {
                        kopf.p031 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("032") == 0)
                    {
                        kopf.p032 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("033") == 0)
                    {
                        kopf.p033 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("034") == 0)
                    {
                        kopf.p034 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("035") == 0)
                    {
                        kopf.p035 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("036") == 0)
                    {
                        kopf.p036 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("037") == 0)
                    {
                        kopf.p037 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("038") == 0)
                    {
                        kopf.p038 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("039") == 0)
                    {
                        kopf.p039 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("040") == 0)
                    {
                        kopf.p040 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("041") == 0)
                    {
                        kopf.p041 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("042") == 0)
                    {
                        kopf.p042 = Spr[idx].ToString();
                    }
                    // 043_1 to 043_9 work the same way as the 028 group; the chain has no 043
                    // without a suffix.
                    if (KopfLst[idx].CompareTo("043_1") == 0)
                    {
                        kopf.p043_1 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_2") == 0)
                    {
                        kopf.p043_2 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_3") == 0)
                    {
                        kopf.p043_3 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_4") == 0)
                    {
                        kopf.p043_4 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_5") == 0)
                    {
                        kopf.p043_5 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_6") == 0)
                    {
                        kopf.p043_6 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_7") == 0)
                    {
                        kopf.p043_7 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_8") == 0)
                    {
                        kopf.p043_8 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("043_9") == 0)
                    {
                        kopf.p043_9 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("044") == 0)
                    {
                        kopf.p044 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("045") == 0)
                    {
                        kopf.p045 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("046") == 0)
                    {
                        kopf.p046 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("047") == 0)
                    {
                        kopf.p047 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("048") == 0)
                    {
                        kopf.p048 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("049") == 0)
                    {
                        kopf.p049 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("050") == 0)
                    {
                        kopf.p050 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("051") == 0)
                    {
                        kopf.p051 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("052") == 0)
                    {
                        kopf.p052 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("053") == 0)
                    {
                        kopf.p053 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("054") == 0)
                    {
                        kopf.p054 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("055") == 0)
                    {
                        kopf.p055 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("056") == 0)
                    {
                        kopf.p056 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("057") == 0)
                    {
                        kopf.p057 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("058") == 0)
                    {
                        kopf.p058 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("059") == 0)
                    {
                        kopf.p059 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("060") == 0)
                    {
                        kopf.p060 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("061") == 0)
                    {
                        kopf.p061 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("062") == 0)
                    {
                        kopf.p062 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("063") == 0)
                    {
                        kopf.p063 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("064") == 0)
                    {
                        kopf.p064 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("065") == 0)
                    {
                        kopf.p065 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("066") == 0)
                    {
                        kopf.p066 = Spr[idx].ToString();
                    }
                    if (KopfLst[idx].CompareTo("067") == 0)
                    {
                        kopf.p067 = Spr[idx].ToString();
                    }
                    // idx advances once per row whether or not a name matched, keeping Spr and
                    // KopfLst aligned with the row number.
                    idx += 1uL;
                }
                // The same Kopf object is placed in kop and in Kopfe1, so a change made through
                // the returned collection also shows through Kopfe1.
                kop.Add(kopf);
                Kopfe1.Add(kopf);
                // The reader is closed before the next id builds its command, so only one reader
                // from this loop is open on the connection at a time.
                arg3.Close();
            }
            Conn.Close();
            // Returns the collection built in this call. Kopfe1 holds the same Kopf objects until
            // the next method that resets it.
            return kop;
        }

        /// <summary>
        /// Loads only the names. It empties Kopfe1, reads the highest id, and writes every Pos
        /// value of that id into KopfLst. It builds no Kopf objects, so Kopfe1 is empty afterwards.
        /// </summary>
        public void GetDataFormKopfAsync1()
        {
            long MaxId = 0;
            string[] Spr = new string[100];
            Kopfe1 = new List<Kopf>();

            Conn.Open();
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            Cmd.CommandText = @"Select id FROM ArtListKopf order by id desc ";
            SQLiteDataReader arg = Cmd.ExecuteReader();
            if (arg.Read())
            {
                MaxId = Convert.ToInt64(arg[0]);
            }
            arg.Close();
            ulong idx = 0uL;
            Cmd = new SQLiteCommand();
            Cmd.Connection = Conn;
            // The same name load as in GetDataFormKopfAsync. The result is visible only through
            // KopfLst and KopfLstlen, since the method returns nothing.
            Cmd.CommandText = @"Select Pos from ArtListKopf where id = ? ";
            Cmd.Parameters.AddWithValue("@Id", MaxId);
            SQLiteDataReader arg2 = Cmd.ExecuteReader();
            while (arg2.Read())
            {
                KopfLst[(int)idx] = arg2[0].ToString();
                idx += 1uL;
            }
            arg2.Close();
            Conn.Close();
            // KopfLstlen is set after Conn.Close, so it keeps its old value if any query above
            // throws.
            KopfLstlen = Convert.ToInt32(idx);

        }
        /// <summary>
        /// Returns the ware field itself. The static type is Collection&lt;Warenkorb&gt;, but the
        /// object is the ObservableCollection held here, so additions made through the returned
        /// reference are additions to ware.
        /// </summary>
        public Collection<Warenkorb> GetDataFormWare()
        {
            return ware;
        }


    }
}
