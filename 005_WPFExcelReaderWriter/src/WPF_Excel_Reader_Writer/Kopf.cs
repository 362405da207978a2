/*
 * Holds one record as a long identifier plus 109 string values, each kept in its own private field
 * and exposed through a public property that reads or writes that field directly. No property
 * checks, trims, converts or rejects anything, so a caller gets back exactly what it last stored,
 * whether that is null, an empty string or any text. Nothing in the class fills, reads or links
 * the values itself; callers assign them one at a time and in any order. The class raises no
 * change notification, so a WPF binding to these properties shows each value as it was when read
 * and does not refresh when a setter runs later in code.
 */
using System.Windows;
using System.Windows.Controls;


namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Plain mutable holder with only the implicit parameterless constructor, so a new instance
    /// starts with idk at 0 and every string property at null until a caller sets it. Two instances
    /// are compared by reference, because no equality or hash members are defined.
    /// </summary>
    public class Kopf
    {
        /// <summary>
        /// Backing field for idk. Any long is accepted, including 0 and negative values, and
        /// nothing here keeps it unique across instances, so a caller that needs distinct
        /// identifiers has to assign them itself.
        /// </summary>
        private long _idk;
        /// <summary>
        /// get or set ID
        /// </summary>
        public long idk { get { return _idk; } set { _idk = value; } }
        /// <summary>
        /// The 26 fields from _p00A through _p00Z are suffixed with the letters A to Z in order.
        /// Like every string field below, each starts as null. Null and an empty string stay
        /// different values here, because nothing maps one to the other.
        /// </summary>
        private string _p00A;
        private string _p00B;
        private string _p00C;
        private string _p00D;
        private string _p00E;
        private string _p00F;
        private string _p00G;
        private string _p00H;
        private string _p00I;
        private string _p00J;
        private string _p00K;
        private string _p00L;
        private string _p00M;
        private string _p00N;
        private string _p00O;
        private string _p00P;
        private string _p00Q;
        private string _p00R;
        private string _p00S;
        private string _p00T;
        private string _p00U;
        private string _p00V;
        private string _p00W;
        private string _p00X;
        private string _p00Y;
        private string _p00Z;
        /// <summary>
        /// The numeric series begins here and runs _p001 to _p067. It has no _p028 or _p043 field,
        /// because those two numbers are split into sub-fields further down.
        /// </summary>
        private string _p001;
        private string _p002;
        private string _p003;
        private string _p004;
        private string _p005;
        private string _p006;
        private string _p007;
        private string _p008;
        private string _p009;
        private string _p010;
        private string _p011;
        private string _p012;
        private string _p013;
        private string _p014;
        private string _p015;
        private string _p016;
        private string _p017;
        private string _p018;
        private string _p019;
        private string _p020;
        private string _p021;
        private string _p022;
        private string _p023;
        private string _p024;
        private string _p025;
        private string _p026;
        private string _p027;
        /// <summary>
        /// Number 028 is held as nine separate strings, _p028_1 to _p028_9, and no single _p028
        /// value exists. Nothing in the class joins, counts or orders these nine, so a caller that
        /// treats them as one group must handle them itself.
        /// </summary>
        private string _p028_1;
        private string _p028_2;
        private string _p028_3;
        private string _p028_4;
        private string _p028_5;
        private string _p028_6;
        private string _p028_7;
        private string _p028_8;
        private string _p028_9;
        /// <summary>
        /// The plain numbering resumes after the split, with _p029 through _p042 as 14 single
        /// fields.
        /// </summary>
        private string _p029;
        private string _p030;
        private string _p031;
        private string _p032;
        private string _p033;
        private string _p034;
        private string _p035;
        private string _p036;
        private string _p037;
        private string _p038;
        private string _p039;
        private string _p040;
        private string _p041;
        private string _p042;
        /// <summary>
        /// Number 043 is split the same way as 028, into nine fields from _p043_1 to _p043_9. Each
        /// is independent, and setting one leaves the other eight untouched.
        /// </summary>
        private string _p043_1;
        private string _p043_2;
        private string _p043_3;
        private string _p043_4;
        private string _p043_5;
        private string _p043_6;
        private string _p043_7;
        private string _p043_8;
        private string _p043_9;
        /// <summary>
        /// The last run, _p044 to _p067, is 24 single fields, which brings the string fields to 109
        /// in all: 26 lettered, 27 before the first split, 9, 14, 9 and 24.
        /// </summary>
        private string _p044;
        private string _p045;
        private string _p046;
        private string _p047;
        private string _p048;
        private string _p049;
        private string _p050;
        private string _p051;
        private string _p052;
        private string _p053;
        private string _p054;
        private string _p055;
        private string _p056;
        private string _p057;
        private string _p058;
        private string _p059;
        private string _p060;
        private string _p061;
        private string _p062;
        private string _p063;
        private string _p064;
        private string _p065;
        private string _p066;
        private string _p067;
        /// <summary>
        /// Each public property from here to the end returns and stores its own same-named backing
        /// field with a leading underscore, for example p00A uses _p00A. The accessors have no side
        /// effects, so reading a property any number of times is harmless and always gives the last
        /// value written.
        /// </summary>
        public string p00A { get { return _p00A; } set { _p00A = value; } }
        public string p00B { get { return _p00B; } set { _p00B = value; } }
        public string p00C { get { return _p00C; } set { _p00C = value; } }
        public string p00D { get { return _p00D; } set { _p00D = value; } }
        public string p00E { get { return _p00E; } set { _p00E = value; } }
        public string p00F { get { return _p00F; } set { _p00F = value; } }
        public string p00G { get { return _p00G; } set { _p00G = value; } }
        public string p00H { get { return _p00H; } set { _p00H = value; } }
        public string p00I { get { return _p00I; } set { _p00I = value; } }
        public string p00J { get { return _p00J; } set { _p00J = value; } }
        public string p00K { get { return _p00K; } set { _p00K = value; } }
        public string p00L { get { return _p00L; } set { _p00L = value; } }
        public string p00M { get { return _p00M; } set { _p00M = value; } }
        public string p00N { get { return _p00N; } set { _p00N = value; } }
        public string p00O { get { return _p00O; } set { _p00O = value; } }
        public string p00P { get { return _p00P; } set { _p00P = value; } }
        public string p00Q { get { return _p00Q; } set { _p00Q = value; } }
        public string p00R { get { return _p00R; } set { _p00R = value; } }
        public string p00S { get { return _p00S; } set { _p00S = value; } }
        public string p00T { get { return _p00T; } set { _p00T = value; } }
        public string p00U { get { return _p00U; } set { _p00U = value; } }
        public string p00V { get { return _p00V; } set { _p00V = value; } }
        public string p00W { get { return _p00W; } set { _p00W = value; } }
        public string p00X { get { return _p00X; } set { _p00X = value; } }
        public string p00Y { get { return _p00Y; } set { _p00Y = value; } }
        public string p00Z { get { return _p00Z; } set { _p00Z = value; } }
        /// <summary>
        /// The numeric properties follow the same pattern. Because their names differ only in
        /// digits, a typo such as p010 for p001 still compiles and silently reads or writes the
        /// wrong value.
        /// </summary>
        public string p001 { get { return _p001; } set { _p001 = value; } }
        public string p002 { get { return _p002; } set { _p002 = value; } }
        public string p003 { get { return _p003; } set { _p003 = value; } }
        public string p004 { get { return _p004; } set { _p004 = value; } }
        public string p005 { get { return _p005; } set { _p005 = value; } }
        public string p006 { get { return _p006; } set { _p006 = value; } }
        public string p007 { get { return _p007; } set { _p007 = value; } }
        public string p008 { get { return _p008; } set { _p008 = value; } }
        public string p009 { get { return _p009; } set { _p009 = value; } }
        public string p010 { get { return _p010; } set { _p010 = value; } }
        public string p011 { get { return _p011; } set { _p011 = value; } }
        public string p012 { get { return _p012; } set { _p012 = value; } }
        public string p013 { get { return _p013; } set { _p013 = value; } }
        public string p014 { get { return _p014; } set { _p014 = value; } }
        public string p015 { get { return _p015; } set { _p015 = value; } }
        public string p016 { get { return _p016; } set { _p016 = value; } }
        public string p017 { get { return _p017; } set { _p017 = value; } }
        public string p018 { get { return _p018; } set { _p018 = value; } }
        public string p019 { get { return _p019; } set { _p019 = value; } }
        public string p020 { get { return _p020; } set { _p020 = value; } }
        public string p021 { get { return _p021; } set { _p021 = value; } }
        public string p022 { get { return _p022; } set { _p022 = value; } }
        public string p023 { get { return _p023; } set { _p023 = value; } }
        public string p024 { get { return _p024; } set { _p024 = value; } }
        public string p025 { get { return _p025; } set { _p025 = value; } }
        public string p026 { get { return _p026; } set { _p026 = value; } }
        public string p027 { get { return _p027; } set { _p027 = value; } }
        /// <summary>
        /// Nine accessors for the split 028 group. Writing p028_3 changes only _p028_3. For
        /// example, after setting p028_3 to "x" on a new instance, p028_3 returns "x" while p028_1
        /// and p028_9 still return null.
        /// </summary>
        public string p028_1 { get { return _p028_1; } set { _p028_1 = value; } }
        public string p028_2 { get { return _p028_2; } set { _p028_2 = value; } }
        public string p028_3 { get { return _p028_3; } set { _p028_3 = value; } }
        public string p028_4 { get { return _p028_4; } set { _p028_4 = value; } }
        public string p028_5 { get { return _p028_5; } set { _p028_5 = value; } }
        public string p028_6 { get { return _p028_6; } set { _p028_6 = value; } }
        public string p028_7 { get { return _p028_7; } set { _p028_7 = value; } }
        public string p028_8 { get { return _p028_8; } set { _p028_8 = value; } }
        public string p028_9 { get { return _p028_9; } set { _p028_9 = value; } }
        /// <summary>
        /// The single-valued properties p029 to p042 sit between the two split groups and behave
        /// like every other property here.
        /// </summary>
        public string p029 { get { return _p029; } set { _p029 = value; } }
        public string p030 { get { return _p030; } set { _p030 = value; } }
        public string p031 { get { return _p031; } set { _p031 = value; } }
        public string p032 { get { return _p032; } set { _p032 = value; } }
        public string p033 { get { return _p033; } set { _p033 = value; } }
        public string p034 { get { return _p034; } set { _p034 = value; } }
        public string p035 { get { return _p035; } set { _p035 = value; } }
        public string p036 { get { return _p036; } set { _p036 = value; } }
        public string p037 { get { return _p037; } set { _p037 = value; } }
        public string p038 { get { return _p038; } set { _p038 = value; } }
        public string p039 { get { return _p039; } set { _p039 = value; } }
        public string p040 { get { return _p040; } set { _p040 = value; } }
        public string p041 { get { return _p041; } set { _p041 = value; } }
        public string p042 { get { return _p042; } set { _p042 = value; } }
        /// <summary>
        /// Nine accessors for the split 043 group, each tied only to its own field, in the same way
        /// as the 028 group above.
        /// </summary>
        public string p043_1 { get { return _p043_1; } set { _p043_1 = value; } }
        public string p043_2 { get { return _p043_2; } set { _p043_2 = value; } }
        public string p043_3 { get { return _p043_3; } set { _p043_3 = value; } }
        public string p043_4 { get { return _p043_4; } set { _p043_4 = value; } }
        public string p043_5 { get { return _p043_5; } set { _p043_5 = value; } }
        public string p043_6 { get { return _p043_6; } set { _p043_6 = value; } }
        public string p043_7 { get { return _p043_7; } set { _p043_7 = value; } }
        public string p043_8 { get { return _p043_8; } set { _p043_8 = value; } }
        public string p043_9 { get { return _p043_9; } set { _p043_9 = value; } }
        /// <summary>
        /// Last run of plain accessors. Adding a new value here means declaring both a private
        /// field and a matching property, because every existing value is stored explicitly rather
        /// than as an auto-property.
        /// </summary>
        public string p044 { get { return _p044; } set { _p044 = value; } }
        public string p045 { get { return _p045; } set { _p045 = value; } }
        public string p046 { get { return _p046; } set { _p046 = value; } }
        public string p047 { get { return _p047; } set { _p047 = value; } }
        public string p048 { get { return _p048; } set { _p048 = value; } }
        public string p049 { get { return _p049; } set { _p049 = value; } }
        public string p050 { get { return _p050; } set { _p050 = value; } }
        public string p051 { get { return _p051; } set { _p051 = value; } }
        public string p052 { get { return _p052; } set { _p052 = value; } }
        public string p053 { get { return _p053; } set { _p053 = value; } }
        public string p054 { get { return _p054; } set { _p054 = value; } }
        public string p055 { get { return _p055; } set { _p055 = value; } }
        public string p056 { get { return _p056; } set { _p056 = value; } }
        public string p057 { get { return _p057; } set { _p057 = value; } }
        public string p058 { get { return _p058; } set { _p058 = value; } }
        public string p059 { get { return _p059; } set { _p059 = value; } }
        public string p060 { get { return _p060; } set { _p060 = value; } }
        public string p061 { get { return _p061; } set { _p061 = value; } }
        public string p062 { get { return _p062; } set { _p062 = value; } }
        public string p063 { get { return _p063; } set { _p063 = value; } }
        public string p064 { get { return _p064; } set { _p064 = value; } }
        public string p065 { get { return _p065; } set { _p065 = value; } }
        public string p066 { get { return _p066; } set { _p066 = value; } }
        /// <summary>
        /// Final property of the class. Its field _p067 is declared last in the field list as well,
        /// so the two lists keep the same order from first to last.
        /// </summary>
        public string p067 { get { return _p067; } set { _p067 = value; } }

    }
}
