/*
 * Prints a PDS label line by line. Each trimmed line becomes a keyword set: a blank line, a
 * comment line, or a keyword split at its first '='. Its descriptive text, set values, pointers
 * and referenced files go to the console. RECORD_BYTES, FILE_RECORDS and RECORD_TYPE are tracked
 * as the loop runs, so each referenced file gets the values from the lines before its pointer. One
 * reporter is shared by all keyword sets, and its warnings are printed after the last line.
 */
using System;
using System.IO;
using PDS.Geo.Core;

namespace PDS.Geo.Core.Example
{
    /// <summary>
    /// Reads the PDS label given as argument, prints its keywords, pointers and referenced files, then the warnings
    /// </summary>
    public static class SolvaVanLabelExample
    {
        public static void Main(string[] inArgs)
        {
            if (inArgs.Length == 0)
            {
                Console.Error.WriteLine("Usage: dotnet run --project example -- <label file>");
                Environment.ExitCode = 1;
                return;
            }
            string sLabelPath = Path.GetFullPath(inArgs[0]);
            string[] sLines = File.ReadAllLines(sLabelPath);
            SolvaVanReporter objReporter = new SolvaVanReporter();
            // These defaults stay in force until the label states the values, so a pointer that
            // comes before RECORD_BYTES is given 0 and "UNDEFINED".
            int iRecordBytes = 0, iFileRecords = 0;
            string sRecordType = "UNDEFINED";

            for (int i = 0; i < sLines.Length; i++)
            {
                string sLine = sLines[i].Trim();
                SolvaVanLabelKeywordSet objKeyword;
                if (sLine == "")
                    objKeyword = new SolvaVanLabelKeywordSet();
                else if (sLine.StartsWith("/*"))
                    objKeyword = new SolvaVanLabelKeywordSet(sLine);
                else
                {
                    // Splitting at the first '=' keeps any later '=' inside the value. For
                    // "RECORD_BYTES = 512" the key is "RECORD_BYTES" and the value is " 512",
                    // which is left untrimmed. A line without '=', such as "END", becomes a
                    // keyword with an empty value.
                    int iEq = sLine.IndexOf('=');
                    if (iEq < 0)
                        objKeyword = new SolvaVanLabelKeywordSet(sLine, "", objReporter);
                    else
                        objKeyword = new SolvaVanLabelKeywordSet(sLine.Substring(0, iEq).Trim(), sLine.Substring(iEq + 1), objReporter);
                }
                Console.WriteLine(objKeyword.ToDescriptiveString());

                // A non-numeric value leaves the previous count in place, and the cast drops any
                // fraction, so 512.9 gives 512.
                if (objKeyword.Equals("RECORD_BYTES") && objKeyword.Number != null)
                    iRecordBytes = (int)objKeyword.Number;
                else if (objKeyword.Equals("FILE_RECORDS") && objKeyword.Number != null)
                    iFileRecords = (int)objKeyword.Number;
                else if (objKeyword.Equals("RECORD_TYPE"))
                    sRecordType = objKeyword.Value;

                if (objKeyword.KeywordType == SolvaVanLabelKeywordSet.KeywordTypes.PDSSet || objKeyword.KeywordType == SolvaVanLabelKeywordSet.KeywordTypes.PDSSequence)
                    Console.WriteLine("    values: " + string.Join(" | ", objKeyword.GetStringValueswoQuotesFromSet()));

                SolvaVanLabelKeywordSet.PointerSet[] objPointers = objKeyword.GetPointer();
                // GetPointer returns null for keywords that are not pointers, as the tests assert
                // for RECORD_BYTES.
                if (objPointers == null)
                    continue;
                foreach (SolvaVanLabelKeywordSet.PointerSet objPointer in objPointers)
                {
                    Console.WriteLine("    pointer: " + objPointer.PointerType + " " + objPointer.OffsetType + " offset " + objPointer.Offset + " file '" + objPointer.RefFile + "'");
                    if (objPointer.RefFile == "")
                        continue;
                    // Referenced names are resolved against the label's own directory, not the
                    // working directory.
                    string sPath = Path.Combine(Path.GetDirectoryName(sLabelPath), objPointer.RefFile);
                    string sExtension = Path.GetExtension(objPointer.RefFile).ToUpperInvariant();
                    bool bExists = File.Exists(sPath);
                    // Integer division rounds down, so a 3000-byte file reports 2 and any file
                    // under 1024 bytes reports 0.
                    long lKBytes = bExists ? new FileInfo(sPath).Length / 1024 : 0;
                    // The FMT and CAT flags come from the upper-cased extension, so ".fmt" also
                    // counts. The zero-based line index i is passed as the keyword index.
                    SolvaVanLabelReferencedFile objFile = new SolvaVanLabelReferencedFile(objPointer.RefFile, "", false, sPath, sExtension == ".FMT", sExtension == ".CAT", false, "", false, false, false, bExists, lKBytes, "", "", "", "", i, 0, 0, iRecordBytes, iFileRecords, sRecordType);
                    Console.WriteLine("    file: " + objFile.ToFullString());
                }
            }

            // Warnings follow all keyword output, and a warning whose unique key was already
            // logged appears only once.
            foreach (string sWarning in objReporter.Warnings)
                Console.WriteLine("Warning: " + sWarning);
        }
    }
}
