/*
 * Checks how SolvaVanLabelKeywordSet turns one label line into a typed keyword. The jobs region
 * covers the parts, pointers, set values and written forms it produces. The rules region covers
 * the order of its type checks and which times it accepts. Parse hands each keyword a fresh
 * reporter, so warnings from one case never count in another; the warning test shares one reporter
 * across several keywords instead.
 */
using System;
using System.Globalization;
using PDS.Geo.Core;
using Xunit;
using KT = PDS.Geo.Core.SolvaVanLabelKeywordSet.KeywordTypes;
using PS = PDS.Geo.Core.SolvaVanLabelKeywordSet.PointerSet;

namespace PDS.Geo.Core.Tests
{
    public class SolvaVanLabelKeywordSetTests
    {
        private static SolvaVanLabelKeywordSet Parse(string inKey, string inValue)
        {
            return new SolvaVanLabelKeywordSet(inKey, inValue, new SolvaVanReporter());
        }

        #region jobs

        [Fact]
        public void KeywordLineBecomesItsTypeWithItsParts()
        {
            // The value keeps its leading space, as Program passes it. The expected split is the
            // value "1.5E+03" with Number 1500, the unit upper-cased from ms to MS, and the
            // trailing comment. The prefix before the colon in MSL:EXPOSURE is the local data
            // dictionary.
            SolvaVanLabelKeywordSet rt = Parse("MSL:EXPOSURE", " 1.5E+03 <ms> /* long */");
            Assert.Equal(KT.PDSNumber, rt.KeywordType);
            Assert.Equal("1.5E+03", rt.Value);
            Assert.Equal("MS", rt.Unit);
            Assert.Equal("/* long */", rt.Comment);
            Assert.Equal(1500.0, rt.Number);
            Assert.True(rt.IsALocalDataDictionaryKeyword);
            Assert.Equal("MSL", rt.LocalDataDictionary);

            // The .5 fraction of a second must come through as 500 milliseconds, with the kind set
            // to UTC rather than local.
            rt = Parse("START_TIME", "2004-01-15T12:30:45.5Z");
            Assert.Equal(KT.PDSUTC, rt.KeywordType);
            Assert.Equal(new DateTime(2004, 1, 15, 12, 30, 45, 500, DateTimeKind.Utc), rt.UTC);
            Assert.Equal(DateTimeKind.Utc, rt.UTC.Kind);

            Assert.Equal(KT.PDSString, Parse("MISSION_NAME", "\"Mars\"").KeywordType);
            // A single-quoted symbol is upper-cased with its quotes kept, while the same letters
            // unquoted are only a generic value.
            Assert.Equal(KT.PDSSymbol, Parse("PRODUCT_TYPE", "'rdr'").KeywordType);
            Assert.Equal("'RDR'", Parse("PRODUCT_TYPE", "'rdr'").Value);
            Assert.Equal(KT.PDSGenericValue, Parse("TARGET_NAME", "mars").KeywordType);
            Assert.Equal(KT.PDSObject, Parse("OBJECT", "IMAGE").KeywordType);
            Assert.Equal(KT.PDSObjectEnd, Parse("END_OBJECT", "IMAGE").KeywordType);
            Assert.Equal(KT.PDSGroup, Parse("GROUP", "FRAME").KeywordType);
            Assert.Equal(KT.PDSGroupEnd, Parse("END_GROUP", "FRAME").KeywordType);
            Assert.Equal(KT.PDSEnd, Parse("END", "").KeywordType);
            Assert.False(Parse("TARGET_NAME", "MARS").IsALocalDataDictionaryKeyword);
        }

        [Fact]
        public void LowerCaseKeywordIsUpperCasedAndWarnedOnce()
        {
            SolvaVanReporter objReporter = new SolvaVanReporter();
            // The expected count is 2. The repeated lower-case target_name warns once and the
            // upper-case TARGET_NAME not at all, while "lines" gives the second warning.
            SolvaVanLabelKeywordSet rt = new SolvaVanLabelKeywordSet("target_name", "MARS", objReporter);
            new SolvaVanLabelKeywordSet("target_name", "PHOBOS", objReporter);
            new SolvaVanLabelKeywordSet("TARGET_NAME", "DEIMOS", objReporter);
            new SolvaVanLabelKeywordSet("lines", "10", objReporter);
            Assert.Equal("TARGET_NAME", rt.Keyword);
            Assert.Equal("target_name", rt.OriginalKeyword);
            Assert.Equal(2, objReporter.Warnings.Count);
            Assert.Contains("target_name", objReporter.Warnings[0]);
            Assert.Contains("lines", objReporter.Warnings[1]);
            // Upper-casing must still happen without a reporter.
            Assert.Equal("TARGET_NAME", new SolvaVanLabelKeywordSet("target_name", "MARS", null).Keyword);
        }

        [Fact]
        public void CommentAndBlankLinesAndKeywordsAreWrittenBack()
        {
            // Spaces around a comment line are trimmed. The descriptive form is the type label,
            // two tabs, then the line, while a blank line gets its label alone.
            SolvaVanLabelKeywordSet rt = new SolvaVanLabelKeywordSet(" /* a comment */ ");
            Assert.Equal(KT.PDSCommentLine, rt.KeywordType);
            Assert.Equal("/* a comment */", rt.ToString());
            Assert.Equal(" CommentLine\t\t/* a comment */", rt.ToDescriptiveString());
            Assert.Equal(KT.PDSBlankLine, new SolvaVanLabelKeywordSet().KeywordType);
            Assert.Equal("", new SolvaVanLabelKeywordSet().ToString());
            Assert.Equal(" Blank Line", new SolvaVanLabelKeywordSet().ToDescriptiveString());
            rt = Parse("EXPOSURE_DURATION", "12.5 <ms> /* c */");
            // Writing back normalises the line: one space on each side of '=' and the unit
            // upper-cased.
            Assert.Equal("EXPOSURE_DURATION = 12.5 <MS> /* c */", rt.ToString());
            Assert.Equal(" Number\t\tEXPOSURE_DURATION = 12.5 <MS> /* c */", rt.ToDescriptiveString());
            Assert.Equal(" END\t\tEND", Parse("END", "").ToDescriptiveString());
        }

        [Fact]
        public void GetPointerReadsEachForm()
        {
            // A bare integer means a record offset and <BYTES> a byte offset, both with no file. A
            // quoted name gives offset 0 in records, with the name upper-cased. A parenthesised
            // pair gives both a file and an offset.
            AssertPointer(Parse("^HEADER", "12").GetPointer()[0], PS.PointerTypes.OFFSET, PS.OffsetTypes.RECORDS, 12, "");
            AssertPointer(Parse("^HEADER", "600 <BYTES>").GetPointer()[0], PS.PointerTypes.OFFSET, PS.OffsetTypes.BYTES, 600, "");
            AssertPointer(Parse("^TABLE", "\"table.tab\"").GetPointer()[0], PS.PointerTypes.FILE, PS.OffsetTypes.RECORDS, 0, "TABLE.TAB");
            AssertPointer(Parse("^IMAGE", "(\"IMAGE.IMG\", 5)").GetPointer()[0], PS.PointerTypes.FILEOFFSET, PS.OffsetTypes.RECORDS, 5, "IMAGE.IMG");
            AssertPointer(Parse("^IMAGE", "(\"IMAGE.IMG\", 2048 <BYTES>)").GetPointer()[0], PS.PointerTypes.FILEOFFSET, PS.OffsetTypes.BYTES, 2048, "IMAGE.IMG");
            // A sequence of names and a set of names each give one FILE pointer per name, in
            // order.
            foreach (string sValue in new string[] { "(\"A.LBL\", \"B.LBL\")", "{\"A.LBL\",\"B.LBL\"}" })
            {
                PS[] rt = Parse("^DESCRIPTION", sValue).GetPointer();
                Assert.Equal(2, rt.Length);
                AssertPointer(rt[0], PS.PointerTypes.FILE, PS.OffsetTypes.RECORDS, 0, "A.LBL");
                AssertPointer(rt[1], PS.PointerTypes.FILE, PS.OffsetTypes.RECORDS, 0, "B.LBL");
            }
            Assert.Equal("^IMAGE", Parse("^IMAGE", "3").GetPointer()[0].PTKeyword);
            Assert.Null(Parse("RECORD_BYTES", "512").GetPointer());
        }

        private static void AssertPointer(PS inPointer, PS.PointerTypes inType, PS.OffsetTypes inOffsetType, int inOffset, string inFile)
        {
            Assert.Equal(inType, inPointer.PointerType);
            Assert.Equal(inOffsetType, inPointer.OffsetType);
            Assert.Equal(inOffset, inPointer.Offset);
            Assert.Equal(inFile, inPointer.RefFile);
        }

        [Fact]
        public void SetAndSequenceValuesAreRead()
        {
            SolvaVanLabelKeywordSet rt = Parse("BANDS", "{\"1\", 2, 'X'}");
            Assert.Equal(KT.PDSSet, rt.KeywordType);
            // Raw set items keep their quotes, and the woQuotes variant strips both kinds. The int
            // variant yields 0 for 'X', which is not a number.
            Assert.Equal(new string[] { "\"1\"", "2", "'X'" }, rt.GetStringValuesFromSet());
            Assert.Equal(new string[] { "1", "2", "X" }, rt.GetStringValueswoQuotesFromSet());
            Assert.Equal(new int[] { 1, 2, 0 }, rt.GetIntValuesFromSet());
            rt = Parse("CENTER", "(1.5 <KM>, -2.25 <KM>)");
            Assert.Equal(KT.PDSSequence, rt.KeywordType);
            Assert.Equal(new string[] { "1.5 <KM>", "-2.25 <KM>" }, rt.GetStringValueswoQuotesFromSet());
            // The double reading ignores units, so "1.5 <KM>" gives 1.5.
            Assert.Equal(new double[] { 1.5, -2.25 }, rt.GetDoubleValuesFromSet());
            // An empty set gives null from both string getters but an empty array from the numeric
            // ones.
            Assert.Null(Parse("BANDS", "{}").GetStringValuesFromSet());
            Assert.Null(Parse("BANDS", "{}").GetStringValueswoQuotesFromSet());
            Assert.Empty(Parse("BANDS", "{}").GetIntValuesFromSet());
            Assert.Empty(Parse("CENTER", "()").GetDoubleValuesFromSet());
            CultureInfo objCulture = CultureInfo.CurrentCulture;
            try
            {
                // German culture writes decimals with a comma, so an unchanged result shows the
                // numbers are read independently of the current culture. The finally block
                // restores the culture for later tests.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(new double[] { 1.5, -2.25 }, rt.GetDoubleValuesFromSet());
            }
            finally
            {
                CultureInfo.CurrentCulture = objCulture;
            }
        }

        [Fact]
        public void EqualsComparesTheFixedKeyword()
        {
            // The argument is trimmed and upper-cased before comparing, and the whole keyword must
            // match.
            Assert.True(Parse("target_name", "MARS").Equals(" target_name "));
            Assert.True(Parse("TARGET_NAME", "MARS").Equals("TARGET_NAME"));
            Assert.False(Parse("TARGET_NAME", "MARS").Equals("TARGET"));
        }

        #endregion

        #region rules

        [Fact]
        public void TypeChecksRunInOrder()
        {
            // A caret key or FILE_NAME is typed as a pointer even when its value is a number or a
            // quoted string.
            Assert.Equal(KT.PDSPointer, Parse("^IMAGE", "12").KeywordType);
            Assert.Equal(KT.PDSPointer, Parse("FILE_NAME", "\"A.IMG\"").KeywordType);
            // A quoted number or date stays a string.
            Assert.Equal(KT.PDSString, Parse("LINES", "\"12\"").KeywordType);
            Assert.Equal(KT.PDSString, Parse("START_TIME", "\"2004-01-15\"").KeywordType);
            // END is the end marker only with an empty value; with the value 2 it is a number.
            Assert.Equal(KT.PDSNumber, Parse("END", "2").KeywordType);
            // A unit after the closing bracket is split off, leaving the bracketed text as the
            // value.
            AssertTypeValueUnit(Parse("SIZE", "{1, 2} <km>"), KT.PDSSet, "{1, 2}", "KM");
            AssertTypeValueUnit(Parse("SIZE", "(1, 2) <km>"), KT.PDSSequence, "(1, 2)", "KM");
        }

        private static void AssertTypeValueUnit(SolvaVanLabelKeywordSet inKeyword, KT inType, string inValue, string inUnit)
        {
            Assert.Equal(inType, inKeyword.KeywordType);
            Assert.Equal(inValue, inKeyword.Value);
            Assert.Equal(inUnit, inKeyword.Unit);
        }

        [Fact]
        public void TimesAreReadOnlyWhenValid()
        {
            // In the day-of-year form, day 015 is 15 January, and the time adds 12:30:45.
            Assert.Equal(new DateTime(2004, 1, 15, 12, 30, 45, DateTimeKind.Utc), Parse("T", "2004-015T12:30:45").UTC);
            // 2004 is a leap year, so day 366 is 31 December.
            Assert.Equal(new DateTime(2004, 12, 31, 0, 0, 0, DateTimeKind.Utc), Parse("T", "2004-366").UTC);
            Assert.Equal(new DateTime(2004, 2, 29, 23, 59, 0, DateTimeKind.Utc), Parse("T", "2004-02-29T23:59Z").UTC);
            // Each of these falls back to a generic value: month 13, day 366 of the 365-day 2003,
            // day 000 (which would land in 2003), hour 24, a time without a date, and an hour
            // without minutes.
            foreach (string sValue in new string[] { "2004-13-45", "2003-366", "2004-000", "2004-01-15T24:00", "12:30", "2004-01-15T12" })
            {
                Assert.Equal(KT.PDSGenericValue, Parse("T", sValue).KeywordType);
            }
            // A signed integer is a number, not a time, and NAN is not read as a number.
            Assert.Equal(KT.PDSNumber, Parse("T", "-3").KeywordType);
            Assert.Equal(KT.PDSGenericValue, Parse("T", "NAN").KeywordType);
        }

        #endregion
    }
}
