using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Linq;

namespace PDS.Geo.Core
{
    /// <summary>
    /// Only the constructors and the private methods they call assign fields, so an instance does
    /// not change once built.
    /// </summary>
    public class SolvaVanLabelKeywordSet
    {

        /// <summary>
        /// The keyword/value constructor never assigns PDSCommentLine or PDSBlankLine; those come
        /// only from the one-argument and parameterless constructors.
        /// </summary>
        public enum KeywordTypes
        {
            PDSCommentLine,
            PDSBlankLine,
            PDSString,
            PDSGenericValue,
            PDSSymbol,
            PDSSet,
            PDSSequence,
            PDSEnd,
            PDSNumber,
            PDSUTC,
            PDSObject,
            PDSObjectEnd,
            PDSGroup,
            PDSGroupEnd,
            PDSPointer
        };

        private KeywordTypes objKeyType;
        private string objKeyword;
        private string objValue;
        /// <summary>
        /// Both original fields keep the arguments exactly as passed, before trimming, case fixing,
        /// and comment or unit removal.
        /// </summary>
        private string objOriginalKeyword;
        private string objOriginalValue;
        private string objComment;
        private string objUnit;
        private string objLocalDataDictionary;
        private bool objIsAUTC = false;
        private bool objIsALocalDataDictionary = false;
        /// <summary>
        /// Stays null unless the value parsed as a number, which is what makes the line a
        /// PDSNumber.
        /// </summary>
        private double? objNumberVersion = null;
        /// <summary>
        /// Left at the default DateTime unless the date-time test succeeded.
        /// </summary>
        private DateTime objUTCVersion;

        #region constructors

        /// <summary>
        /// Builds a comment line; the keyword, value and unit parts are empty, so ToString returns
        /// only the trimmed comment.
        /// </summary>
        public SolvaVanLabelKeywordSet(string inComment)
        {
            objComment = inComment.Trim();
            objOriginalKeyword = "";
            objKeyword = "";
            objOriginalValue = "";
            objValue = "";
            objUnit = "";
            objLocalDataDictionary = "";
            objKeyType = KeywordTypes.PDSCommentLine;
        }

        /// <summary>
        /// Builds a blank line with every part empty; ToString returns an empty string for it.
        /// </summary>
        public SolvaVanLabelKeywordSet()
        {
            objComment = "";
            objOriginalKeyword = "";
            objKeyword = "";
            objOriginalValue = "";
            objValue = "";
            objUnit = "";
            objLocalDataDictionary = "";
            objKeyType = KeywordTypes.PDSBlankLine;
        }

        /// <summary>
        /// Creates a keyword from the raw values found in the Pds Label
        /// </summary>
        /// <param name="inKey"></param>
        /// <param name="inValue"></param>
        /// <param name="inReporter"></param>
        public SolvaVanLabelKeywordSet(string inKey, string inValue, SolvaVanReporter inReporter)
        {

            objOriginalKeyword = inKey;
            objOriginalValue = inValue;

            // A keyword that has any lower-case letter is logged once through the reporter and
            // then upper-cased before FixKeyword sees it.
            if (inKey != inKey.ToUpper())
            {
                SolvaVanReporter.LogWarningUnique(inReporter, "Found PDS Label Keyword not in upper case " + inKey + " - assuming " + inKey.ToUpper(), "Found PDS Label Keyword not in upper case " + inKey + " - assuming " + inKey.ToUpper());
                objKeyword = SolvaVanUtils.FixKeyword(inKey.ToUpper());
            }
            else
                objKeyword = SolvaVanUtils.FixKeyword(inKey);

            // The value is trimmed here, but the comment and unit are still attached at this
            // point.
            objValue = inValue.Trim();
            objUnit = "";

            // SetLocalDD reads objKeyword, so it has to run after the keyword is assigned above.
            SetLocalDD();
            SetCommentAndExtractFromValue();

            //Fast check
            if (objKeyword.StartsWith("^") || objKeyword.Equals("FILE_NAME"))
                objKeyType = KeywordTypes.PDSPointer;
            else if (objValue.StartsWith("{") && objValue.EndsWith("}"))
                objKeyType = KeywordTypes.PDSSet;
            else if (objValue.StartsWith("(") && objValue.EndsWith(")"))
                objKeyType = KeywordTypes.PDSSequence;
            //Analyze object content
            else if (objValue.StartsWith("{") && objValue.Contains("}") && objValue.Contains("<") && objValue.EndsWith(">"))
            {
                objKeyType = KeywordTypes.PDSSet;
                // GetUnit takes the text between the first '<' and the next '>' as the unit. For
                // example, "(1, 2) <KM>" becomes the value "(1, 2)" with the unit "KM".
                objUnit = GetUnit(objValue, out objValue);
            }
            else if (objValue.StartsWith("(") && objValue.Contains(")") && objValue.Contains("<") && objValue.EndsWith(">"))
            {
                objKeyType = KeywordTypes.PDSSequence;
                // If none of the earlier tests match, the chain continues in order: number, then
                // date-time, then the keywords END, OBJECT, END_OBJECT, GROUP and END_GROUP, then
                // a double-quoted string, then a single-quoted symbol, and finally a generic
                // value. Because of this order, a value that parses as a number or a date hides a
                // structural keyword. Afterwards every value except strings, sets and sequences is
                // upper-cased with the invariant culture.
                objUnit =GetUnit(objValue, out objValue);
            }
            else if (SetUnitAndNumber()) // this changes objValue
                objKeyType = KeywordTypes.PDSNumber;
            else if (objIsAUTC = CheckDateTime())
                objKeyType = KeywordTypes.PDSUTC;
            else if (objKeyword.Equals("END"))
                objKeyType = KeywordTypes.PDSEnd;
            else if (objKeyword.Equals("OBJECT"))
                objKeyType = KeywordTypes.PDSObject;
            else if (objKeyword.Equals("END_OBJECT"))
                objKeyType = KeywordTypes.PDSObjectEnd;
            else if (objKeyword.Equals("GROUP"))
                objKeyType = KeywordTypes.PDSGroup;
            else if (objKeyword.Equals("END_GROUP"))
                objKeyType = KeywordTypes.PDSGroupEnd;
            else if (objValue.StartsWith("\"") && objValue.EndsWith("\""))
                objKeyType = KeywordTypes.PDSString;
            else if (objValue.StartsWith("'") && objValue.EndsWith("'"))
                objKeyType = KeywordTypes.PDSSymbol;
            else
                objKeyType = KeywordTypes.PDSGenericValue;


            // Set the value to upper
            if (!(objKeyType == KeywordTypes.PDSString || objKeyType == KeywordTypes.PDSCommentLine || objKeyType == KeywordTypes.PDSSequence || objKeyType == KeywordTypes.PDSSet))
                objValue = objValue.ToUpperInvariant();
        }

        #endregion

        #region properties

        public KeywordTypes KeywordType
        {
            get { return objKeyType; }
        }

        /// <summary>
        /// Gets the Keyword using all upper case, fixing issues if any
        /// </summary>
        public string Keyword
        {
            get { return objKeyword; }
        }

        /// <summary>
        /// Gets the Keyword using the original values found in the pds label
        /// </summary>
        public string OriginalKeyword
        {
            get { return objOriginalKeyword; }
        }

        /// <summary>
        /// Gets the Value of the keyword, without the unit and the coment
        /// </summary>
        public string Value
        {
            // Holds the value after comment removal. For numbers and unit-tagged sets or sequences
            // the unit has also been removed. Pointer values keep any <BYTES> suffix, because the
            // pointer test comes before any unit handling.
            get { return objValue; }
        }

        /// <summary>
        /// Gets the Value of the keyword without the unit and the comment
        /// and without quotes sorrounding if any
        /// </summary>
        public string ValuewoQuotes
        {
            // Trims single quotes first and then double quotes from both ends. For example,
            // "'ABC'" becomes ABC.
            get { return objValue.Trim(new char[] { '\'' }).Trim(new char[] { '"' }); }
        }

        /// <summary>
        /// Gets the Value of the keyword using the original found in the label, including comments and units
        /// </summary>
        public string OriginalValue
        {
            get { return objOriginalValue; }
        }

        /// <summary>
        /// Gets the Comment of the keyword or ComentLine, if any.
        /// </summary>
        public string Comment
        {
            get { return objComment; }
        }

        /// <summary>
        /// True when the keyword contains a ':'; the text before the first colon is stored as
        /// LocalDataDictionary.
        /// </summary>
        public bool IsALocalDataDictionaryKeyword { get { return objIsALocalDataDictionary; } }

        /// <summary>Gets the Local Data dictionary of a keyword, if any
        /// </summary>
        public string LocalDataDictionary
        {
            get { return objLocalDataDictionary; }
        }

        /// <summary>Gets the Unit of the keyword, if any
        /// </summary>
        public string Unit
        {
            // The unit is upper-cased, and it is empty unless the line is a number or a set or
            // sequence that carries a trailing unit.
            get { return objUnit; }
        }

        /// <summary>
        /// Gets the Number Value of the keyword, if any
        /// </summary>
        public double? Number
        {
            get { return objNumberVersion; }
        }

        /// <summary>
        /// Gets the UTC Value of the keyword, if any
        /// </summary>
        public DateTime UTC
        {
            get { return objUTCVersion; }
        }

        /// <summary>
        /// One reference produced by GetPointer: a file, an offset, or a file together with an
        /// offset.
        /// </summary>
        public struct PointerSet
        {
            public enum PointerTypes
            {
                OFFSET,
                FILE,
                FILEOFFSET
            };
            public enum OffsetTypes
            {
                RECORDS,
                BYTES
            };

            public PointerTypes PointerType;
            /// <summary>
            /// The offset is 0 for plain FILE entries; its unit is given by OffsetType.
            /// </summary>
            public int Offset;
            public OffsetTypes OffsetType;
            public string RefFile;
            public string PTKeyword;

            /// <summary>
            /// RefFile is normalised here, so callers may pass names that still carry quotes or
            /// spaces.
            /// </summary>
            public PointerSet(PointerTypes inPT, OffsetTypes inOffType, int inOff, string inRef, string inKeyword)
            {
                PointerType = inPT;
                OffsetType = inOffType;
                Offset = inOff;
                // Trims whitespace, then double quotes, then single quotes, then dots from both
                // ends. For example, " \"A.IMG\" " becomes A.IMG. Pointer values were upper-cased
                // by the label constructor, so names arrive in upper case.
                RefFile = inRef.Trim().Trim(new char[] { '"' }).Trim(new char[] { '\'' }).Trim(new char[] { '.' });
                PTKeyword = inKeyword;
            }
        }
        /// <summary>
        /// Returns the pointer sets of a pointer keyword, or null if it is not a pointer:
        /// FILE {Offset} = <filename>
        /// OFFSET {Offset} 
        /// FILE {Offset} 
        /// FILE
        /// </summary>
        /// <returns></returns>
        public PointerSet[] GetPointer()
        {
            string l = "{",
                    p = "(";
            char[] cCC = new char[] { ',' };
            try
            {
                // Returns null for any non-pointer keyword. The catch below also returns null
                // whenever parsing or indexing fails.
                if (objKeyType != KeywordTypes.PDSPointer)
                    return null;

                PointerSet[] rt;
                string sPSACW = ValuewoQuotes;
                // Splits the raw value at its first comma only. The first branch uses the second
                // part to tell a list of quoted file names from a (file, offset) pair.
                string[] sPSAA = objValue.Split(cCC, 2);

                // Strip initial curly brackets and split
                if (sPSACW.StartsWith(l) || (sPSACW.StartsWith(p) && sPSAA.Length == 1) || (sPSACW.StartsWith(p) && (sPSAA[1].Trim().StartsWith("\"") || sPSAA[1].Trim().StartsWith("'"))))
                {
                    // This branch handles a brace list, a parenthesised value with no comma, or a
                    // parenthesised list whose second item is quoted. For example, ("A.IMG",
                    // "B.IMG") gives two FILE entries with offset 0.
                    sPSACW = sPSACW.Remove(0, 1).Trim();
                    if (sPSACW.EndsWith("}") || sPSACW.EndsWith(")"))
                        sPSACW = sPSACW.Remove(sPSACW.Length - 1, 1).Trim();
                    // Splits into at most 100 items; anything beyond that stays in the last item.
                    sPSAA = sPSACW.Split(cCC, 100);
                    rt = new PointerSet[sPSAA.Length];
                    for (int i = 0; i < sPSAA.Length; i++)
                    {
                        rt[i] = new PointerSet(PointerSet.PointerTypes.FILE, PointerSet.OffsetTypes.RECORDS, 0, sPSAA[i].Trim(), objKeyword);
                    }
                }
                // Only containing a single file
                else if (Value.StartsWith("\"") || Value.StartsWith("'"))
                {
                    // A single quoted value such as "A.IMG" becomes one FILE entry.
                    rt = new PointerSet[1];
                    rt[0] = new PointerSet(PointerSet.PointerTypes.FILE, PointerSet.OffsetTypes.RECORDS, 0, Value.Trim(), objKeyword);
                }
                else if (sPSACW.StartsWith(p))
                {
                    rt = new PointerSet[1];
                    sPSACW = sPSACW.Remove(0, 1).Trim();
                    if (sPSACW.EndsWith(")"))
                        sPSACW = sPSACW.Remove(sPSACW.Length - 1, 1).Trim();
                    // This branch handles a (file, offset) pair. For example, ("A.IMG", 5) gives
                    // FILEOFFSET with 5 records, and ("A.IMG", 2048 <BYTES>) gives 2048 bytes.
                    sPSAA = sPSACW.Split(cCC, 2);
                    if (sPSAA[1].EndsWith("<BYTES>"))
                    {
                        // Seven characters is the length of "<BYTES>", which is removed before the
                        // number is parsed.
                        rt[0] = new PointerSet(PointerSet.PointerTypes.FILEOFFSET, PointerSet.OffsetTypes.BYTES, Int32.Parse(sPSAA[1].Remove(sPSAA[1].Length - 7, 7).Trim()), sPSAA[0].Trim(), objKeyword);

                    }
                    else
                    {
                        rt[0] = new PointerSet(PointerSet.PointerTypes.FILEOFFSET, PointerSet.OffsetTypes.RECORDS, Int32.Parse(sPSAA[1].Trim()), sPSAA[0].Trim(), objKeyword);
                    }

                }
                else
                {
                    // Anything else is read as a bare offset. For example, 12 gives 12 records and
                    // 600 <BYTES> gives 600 bytes; text that is not an integer makes Int32.Parse
                    // throw, so the method returns null.
                    rt = new PointerSet[1];
                    if (sPSACW.EndsWith("<BYTES>"))
                    {
                        rt[0] = new PointerSet(PointerSet.PointerTypes.OFFSET, PointerSet.OffsetTypes.BYTES, Int32.Parse(objValue.Remove(sPSACW.Length - 7, 7).Trim()), "", objKeyword);
                    }
                    else
                    {
                        rt[0] = new PointerSet(PointerSet.PointerTypes.OFFSET, PointerSet.OffsetTypes.RECORDS, Int32.Parse(sPSACW.Trim()), "", objKeyword);
                    }
                }
                return rt;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// For a set, gets a string array with all the values
        /// </summary>
        /// <returns></returns>
        public string[] GetStringValuesFromSet()
        {
            if (objKeyType == KeywordTypes.PDSSet)
            {
                // TrimStart and TrimEnd remove every leading '{' and trailing '}', not just one of
                // each.
                string
                    sSCWOBR = ValuewoQuotes.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
                // An empty set such as {} returns null rather than an empty array.
                if (sSCWOBR.Length > 0)
                {
                    // Splits on every comma and keeps any quotes inside the items. For example,
                    // {"A", 'B'} gives "A" and 'B'.
                    string[] rtA = sSCWOBR.Split(new char[] { ',' });
                    for (int i = 0; i < rtA.Length; i++)
                        rtA[i] = rtA[i].Trim();
                    return rtA;
                }
                else
                    return null;
            }
            else
            {
                // A keyword that is not a set gives a one-item array holding its unquoted value.
                string[] rtA = new string[1];
                rtA[0] = ValuewoQuotes;
                return rtA;
            }
        }

        /// <summary>
        /// For a set, gets a string array with all the values without any quotes surrounding
        /// </summary>
        /// <returns></returns>
        public string[] GetStringValueswoQuotesFromSet()
        {
            // Works like GetStringValuesFromSet, but it also accepts sequences and removes the
            // quotes from each item.
            if (objKeyType == KeywordTypes.PDSSet)
            {
                string
                    sSCWOBR = ValuewoQuotes.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
                if (sSCWOBR.Length > 0)
                {
                    string[] rtA = sSCWOBR.Split(new char[] { ',' });
                    for (int i = 0; i < rtA.Length; i++)
                        rtA[i] = rtA[i].Trim().Trim(new char[] { '\'' }).Trim(new char[] { '"' });
                    return rtA;
                }
                else
                    return null;
            }
            else if (objKeyType == KeywordTypes.PDSSequence)
            {
                string
                    sSCWOBR = ValuewoQuotes.TrimStart(new char[] { '(' }).TrimEnd(new char[] { ')' });
                if (sSCWOBR.Length > 0)
                {
                    string[] rtA = sSCWOBR.Split(new char[] { ',' });
                    for (int i = 0; i < rtA.Length; i++)
                        rtA[i] = rtA[i].Trim().Trim(new char[] { '\'' }).Trim(new char[] { '"' });
                    return rtA;
                }
                else
                    return null;
            }
            else
            {
                string[] rtA = new string[1];
                rtA[0] = ValuewoQuotes;
                return rtA;
            }
        }

        /// <summary>
        /// For a set, gets an int array with all the values without any quotes surrounding
        /// </summary>
        /// <returns></returns>
        public int[] GetIntValuesFromSet()
        {
            // A null result from an empty set or sequence becomes an empty array, so the loop
            // below simply returns no elements.
            string[] ssSV = GetStringValueswoQuotesFromSet() ?? new string[0];
            int[] rt = new int[ssSV.Length];
            for (int i = 0; i < ssSV.Length; i++)
            {
                try
                {
                    // An item that carries its own unit is cut at the '<'. For example, "5 <KM>"
                    // is parsed from "5 ", and Convert.ToInt32 accepts the surrounding spaces.
                    if (ssSV[i].Contains("<"))
                    {
                        string sR = ssSV[i].Substring(0, ssSV[i].IndexOf("<"));
                        rt[i] = Convert.ToInt32(sR);
                    }
                    else
                        rt[i] = Convert.ToInt32(ssSV[i]);
                }
                catch
                {
                    // Items that do not parse become 0, so a real 0 cannot be told apart from a
                    // failure.
                    rt[i] = 0;
                }
            }
            return rt;
        }

        /// <summary>
        /// For a set, gets a double array with all the values without any quotes surrounding and unit
        /// </summary>
        /// <returns></returns>
        public double[] GetDoubleValuesFromSet()
        {
            string[] ssSV = GetStringValueswoQuotesFromSet() ?? new string[0];
            double[] rt = new double[ssSV.Length];
            for (int i = 0; i < ssSV.Length; i++)
            {
                try
                {
                    if (ssSV[i].Contains("<"))
                    {
                        string sR = ssSV[i].Substring(0, ssSV[i].IndexOf("<"));
                        // Uses the invariant culture, so "1.5 <M>" gives 1.5 whatever the
                        // machine's locale is.
                        rt[i] = Convert.ToDouble(sR, CultureInfo.InvariantCulture);
                    }
                    else
                        rt[i] = Convert.ToDouble(ssSV[i], CultureInfo.InvariantCulture);
                }
                catch
                {
                    rt[i] = 0;
                }
            }
            return rt;
        }

        /// <summary>
        /// Compares the keyword with the given one, after fixing it
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <returns></returns>
        public bool Equals(string inKeyword)
        {
            // The argument goes through FixKeyword but is not upper-cased, unlike the keyword
            // handled by the constructor.
            return objKeyword.Equals(SolvaVanUtils.FixKeyword(inKeyword));
        }

        /// <summary>Overrides the default ToString method
        /// </summary>
        public override string ToString()
        {
            string rt;
            if (objKeyType == KeywordTypes.PDSBlankLine)
                rt = "";
            else if (objKeyType == KeywordTypes.PDSCommentLine)
                rt = objComment;
            else
            {
                // A non-comment line with an empty keyword prints as an empty string. Otherwise
                // the line is rebuilt as KEY = VALUE <UNIT> comment; for example, RADIUS = 3396.19
                // <KM>.
                if (objKeyword != "")
                {
                    rt = "";
                    rt += objKeyword;
                    if (objValue != "") rt += " = " + objValue;
                    if (objUnit != "") rt += " <" + objUnit + ">";
                    if (objComment != "") rt += " " + objComment;
                }
                else
                    rt = "";
            }
            return rt;
        }

        public string ToDescriptiveString()
        {
            string rt;
            if (objKeyType == KeywordTypes.PDSBlankLine)
                rt = " Blank Line";
            else if (objKeyType == KeywordTypes.PDSCommentLine)
                rt = " CommentLine\t\t" + objComment;
            else
            {
                // Adds a type tag and a tab before the same text that ToString produces for
                // keyword lines.
                rt = "";
                if (objKeyType == KeywordTypes.PDSString)
                    rt = " string\t\t";
                else if (objKeyType == KeywordTypes.PDSGenericValue)
                    rt = " GenVal\t\t";
                else if (objKeyType == KeywordTypes.PDSSequence)
                    rt = " Seq\t\t";
                else if (objKeyType == KeywordTypes.PDSSet)
                    rt = " Set\t\t";
                else if (objKeyType == KeywordTypes.PDSSymbol)
                    rt = " Symbol\t\t";
                else if (objKeyType == KeywordTypes.PDSUTC)
                    rt = " Utc\t\t";
                else if (objKeyType == KeywordTypes.PDSNumber)
                    rt = " Number\t\t";
                else if (objKeyType == KeywordTypes.PDSEnd)
                    rt = " END\t\t";
                else if (objKeyType == KeywordTypes.PDSObject)
                    rt = " OBJECT\t\t";
                else if (objKeyType == KeywordTypes.PDSObjectEnd)
                    rt = " OBJECT_END\t\t";
                else if (objKeyType == KeywordTypes.PDSGroup)
                    rt = " GROUP\t\t";
                else if (objKeyType == KeywordTypes.PDSGroupEnd)
                    rt = " GROUP_END\t\t";
                else if (objKeyType == KeywordTypes.PDSPointer)
                    rt = " Pointer\t\t";

                if (objKeyword != "")
                {
                    rt += objKeyword;
                    if (objValue != "") rt += " = " + objValue;
                    if (objUnit != "") rt += " <" + objUnit + ">";
                    if (objComment != "") rt += " " + objComment;
                }
                else
                    rt = "";
            }
            return rt;
        }

        #endregion


        #region methods

        /// <summary>
        /// Sets the comment and removes from the value if exists
        /// </summary>
        private void SetCommentAndExtractFromValue()
        {
            string[] s2 = objValue.Split(new char[] { '/' }, 2);
            if (s2.Length == 1 || (s2.Length >= 1 && !s2[1].StartsWith("*")))
                objComment = "";
            else
            {
                objValue = s2[0].Trim();
                objComment = "/" + s2[1];
            }
        }

        /// <summary>
        /// Sets the local data dictionary
        /// </summary>
        private void SetLocalDD()
        {
            objLocalDataDictionary = "";
            objIsALocalDataDictionary = false;

            // Splits the keyword at its first colon only. For example, "ABC:KEY" sets the local
            // data dictionary to "ABC".
            string[] s2 = objKeyword.Split(new char[] { ':' }, 2);
            if (s2.Length > 1)
            {
                objLocalDataDictionary = s2[0];
                objIsALocalDataDictionary = true;
            }

        }

        /// <summary>
        /// Gets the unit if exists
        /// </summary>
        /// <param name="inValue"></param>
        /// <param name="inRemValue"></param>
        /// <returns></returns>
        private string GetUnit(string inValue, out string inRemValue)
        {
            // Trims the value and removes the text between the first '<' and the next '>'. The
            // parts before and after are joined, and the unit is returned in upper case.
            string s = inValue.Trim(), //remove spaces from the ends first
            sUnit = "";
            string[] s3 = s.Split(new char[] { '<' }, 2);
            if (s3.Length >= 2)
            {
                string[] s4 = s3[1].Split(new char[] { '>' }, 2);
                // With no closing '>' after the '<', the value is returned trimmed but otherwise
                // unchanged, and the unit is empty.
                if (s4.Length >= 2)
                {
                    sUnit = s4[0].Trim();
                    s = s3[0].Trim() + s4[1].Trim();
                }
            }
            inRemValue = s;
            return sUnit.ToUpperInvariant();
        }

        private bool SetUnitAndNumber()
        {
            string s1;
            string unit = GetUnit(objValue.Trim(), out s1);
            // Tests whether the unit-free text is a number. On success the value and unit are
            // replaced; on failure objValue is left untouched for the later tests.
            objNumberVersion = SolvaVanUtils.StringtoDoubleNull(s1);
            if (objNumberVersion != null)
            {
                objUnit = unit;
                objValue = s1;
                return true;
            }
            else
            {
                objUnit = "";
                return false;
            }
        }

        private bool CheckDateTime()
        {
            // Before trying the conversion, the value must contain only digits and the characters
            // . : T Z -; for example, 2004-01-01T12:00:00.000 passes this filter.
            if (!string.IsNullOrEmpty(objValue) && Regex.IsMatch(objValue, "^[0123456789.:TZ-]*$"))
            {
                DateTime a;
                // objUTCVersion is assigned only when the conversion succeeds.
                bool aA = SolvaVanUtils.UTCFormatToDateTime(objValue, out a);
                if (aA)
                    objUTCVersion = a;
                return aA;
            }
            else
                return false;
        }

        #endregion
    }
}
