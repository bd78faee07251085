/*
 * Holds one on/off flag per term slot, 85 boolean properties that all start false, so a new
 * instance enables nothing until a caller sets flags. The slots are a subset of TermNames:
 * Text1–15, then Check, Date, Time, Int and Num 1–10 each, and Category1–20. Property names follow
 * the enum member names with an IsEnabled prefix, but no code here links the two.
 */
namespace Prisarix.Core.BaseTerm {
	/// <summary>
	/// Has no base type, constructor or change notification; each property only stores the value
	/// set on it.
	/// </summary>
	public class TermsEnabledOfInfoType {
		/// <summary>
		/// Text flags stop at 15, although TermNames defines Text1 through Text100.
		/// </summary>
		public bool IsEnabledText1 { get; set; } = false;
		public bool IsEnabledText2 { get; set; } = false;
		public bool IsEnabledText3 { get; set; } = false;
		public bool IsEnabledText4 { get; set; } = false;
		public bool IsEnabledText5 { get; set; } = false;
		public bool IsEnabledText6 { get; set; } = false;
		public bool IsEnabledText7 { get; set; } = false;
		public bool IsEnabledText8 { get; set; } = false;
		public bool IsEnabledText9 { get; set; } = false;
		public bool IsEnabledText10 { get; set; } = false;
		public bool IsEnabledText11 { get; set; } = false;
		public bool IsEnabledText12 { get; set; } = false;
		public bool IsEnabledText13 { get; set; } = false;
		public bool IsEnabledText14 { get; set; } = false;
		public bool IsEnabledText15 { get; set; } = false;
		/// <summary>
		/// Check flags come before Int and Num here, unlike the TermNames order; declaration order
		/// does not affect any value.
		/// </summary>
		public bool IsEnabledCheck1 { get; set; } = false;
		public bool IsEnabledCheck2 { get; set; } = false;
		public bool IsEnabledCheck3 { get; set; } = false;
		public bool IsEnabledCheck4 { get; set; } = false;
		public bool IsEnabledCheck5 { get; set; } = false;
		public bool IsEnabledCheck6 { get; set; } = false;
		public bool IsEnabledCheck7 { get; set; } = false;
		public bool IsEnabledCheck8 { get; set; } = false;
		public bool IsEnabledCheck9 { get; set; } = false;
		public bool IsEnabledCheck10 { get; set; } = false;
		/// <summary>
		/// Date1–10 only; TermNames has Date1 through Date20.
		/// </summary>
		public bool IsEnabledDate1 { get; set; } = false;
		public bool IsEnabledDate2 { get; set; } = false;
		public bool IsEnabledDate3 { get; set; } = false;
		public bool IsEnabledDate4 { get; set; } = false;
		public bool IsEnabledDate5 { get; set; } = false;
		public bool IsEnabledDate6 { get; set; } = false;
		public bool IsEnabledDate7 { get; set; } = false;
		public bool IsEnabledDate8 { get; set; } = false;
		public bool IsEnabledDate9 { get; set; } = false;
		public bool IsEnabledDate10 { get; set; } = false;
		/// <summary>
		/// Time1–10, likewise half of the twenty Time slots in TermNames.
		/// </summary>
		public bool IsEnabledTime1 { get; set; } = false;
		public bool IsEnabledTime2 { get; set; } = false;
		public bool IsEnabledTime3 { get; set; } = false;
		public bool IsEnabledTime4 { get; set; } = false;
		public bool IsEnabledTime5 { get; set; } = false;
		public bool IsEnabledTime6 { get; set; } = false;
		public bool IsEnabledTime7 { get; set; } = false;
		public bool IsEnabledTime8 { get; set; } = false;
		public bool IsEnabledTime9 { get; set; } = false;
		public bool IsEnabledTime10 { get; set; } = false;
		/// <summary>
		/// Int1–10; there are no flags for Int11 to Int20.
		/// </summary>
		public bool IsEnabledInt1 { get; set; } = false;
		public bool IsEnabledInt2 { get; set; } = false;
		public bool IsEnabledInt3 { get; set; } = false;
		public bool IsEnabledInt4 { get; set; } = false;
		public bool IsEnabledInt5 { get; set; } = false;
		public bool IsEnabledInt6 { get; set; } = false;
		public bool IsEnabledInt7 { get; set; } = false;
		public bool IsEnabledInt8 { get; set; } = false;
		public bool IsEnabledInt9 { get; set; } = false;
		public bool IsEnabledInt10 { get; set; } = false;
		/// <summary>
		/// Num1–10 of the twenty Num slots; TermNames places Num before Int.
		/// </summary>
		public bool IsEnabledNum1 { get; set; } = false;
		public bool IsEnabledNum2 { get; set; } = false;
		public bool IsEnabledNum3 { get; set; } = false;
		public bool IsEnabledNum4 { get; set; } = false;
		public bool IsEnabledNum5 { get; set; } = false;
		public bool IsEnabledNum6 { get; set; } = false;
		public bool IsEnabledNum7 { get; set; } = false;
		public bool IsEnabledNum8 { get; set; } = false;
		public bool IsEnabledNum9 { get; set; } = false;
		public bool IsEnabledNum10 { get; set; } = false;
		/// <summary>
		/// Category is the only kind covered in full: Category1–20 match all twenty Category names
		/// in TermNames and CategoryNames.
		/// </summary>
		public bool IsEnabledCategory1 { get; set; } = false;
		public bool IsEnabledCategory2 { get; set; } = false;
		public bool IsEnabledCategory3 { get; set; } = false;
		public bool IsEnabledCategory4 { get; set; } = false;
		public bool IsEnabledCategory5 { get; set; } = false;
		public bool IsEnabledCategory6 { get; set; } = false;
		public bool IsEnabledCategory7 { get; set; } = false;
		public bool IsEnabledCategory8 { get; set; } = false;
		public bool IsEnabledCategory9 { get; set; } = false;
		public bool IsEnabledCategory10 { get; set; } = false;
		public bool IsEnabledCategory11 { get; set; } = false;
		public bool IsEnabledCategory12 { get; set; } = false;
		public bool IsEnabledCategory13 { get; set; } = false;
		public bool IsEnabledCategory14 { get; set; } = false;
		public bool IsEnabledCategory15 { get; set; } = false;
		public bool IsEnabledCategory16 { get; set; } = false;
		public bool IsEnabledCategory17 { get; set; } = false;
		public bool IsEnabledCategory18 { get; set; } = false;
		public bool IsEnabledCategory19 { get; set; } = false;
		public bool IsEnabledCategory20 { get; set; } = false;
	}
}
