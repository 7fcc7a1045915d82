using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PDS.Geo.Core
{
    /// <summary>
    /// Describes one file referenced from a label. The constructors set every field, and only
    /// FileDescription and FileComments can change after construction.
    /// </summary>
    public class SolvaVanLabelReferencedFile
    {
        public SolvaVanLabelReferencedFile(string inReferencedFileName, string inReferencedFileRelPathToVol, bool inNonArchiveLocalFile, string inPrivatePathWithFileName, bool inFMTFile, bool inCATFile, bool inDESCFile, string inDescriptionName, bool inSTRUCTUREFile, bool inLABELORDATAFile, bool inDATAMAPPROJECTIONFile, bool inExists, int inKBytles, string inCreationTime, string inModificationTime, string inFileDescription, string inPublicUrl, int inKeywordIndex, int inKeywordObjectIndex, int inKeywordGroupIndex, int inRecord_Bytes, int inFile_Records, string inFile_Type)
        {
            objReferencedFileName = inReferencedFileName;
            objReferencedFileRelPathToVol = inReferencedFileRelPathToVol;
            objNonArchiveLocalFile = inNonArchiveLocalFile;
            objPrivatePathWithFileName = inPrivatePathWithFileName;
            objFMTFile = inFMTFile;
            objCATFile = inCATFile;
            objDESCFile = inDESCFile;
            objDescriptionName = inDescriptionName;
            objSTRUCTUREFile = inSTRUCTUREFile;
            objLABELORDATAFile = inLABELORDATAFile;
            objDATAMAPPROJECTIONFile = inDATAMAPPROJECTIONFile;
            objExists = inExists;
            objKBytes = inKBytles;
            // Constructors without a thumbnail argument store "" here, not null.
            objThumbnailPrivatePath = "";
            objCreationTime = inCreationTime;
            objModificationTime = inModificationTime;
            objFileDescription = inFileDescription;
            objPublicUrl = inPublicUrl;
            objKeywordIndex = inKeywordIndex;
            objKeywordObjectIndex = inKeywordObjectIndex;
            objKeywordGroupIndex = inKeywordGroupIndex;
            objRecord_Bytes = inRecord_Bytes;
            objFile_Records = inFile_Records;
            // Only the first character is kept, upper-cased using the current culture, so "binary"
            // gives "B". An empty string throws ArgumentOutOfRangeException and null throws
            // NullReferenceException. The same rule applies in every constructor.
            objFile_Type = inFile_Type.ToUpper().Substring(0, 1);
        }
        /// <summary>
        /// Same as the first constructor but takes a long size. An int argument with 23 arguments
        /// resolves to the int overload, and both store into the same long field.
        /// </summary>
        public SolvaVanLabelReferencedFile(string inReferencedFileName, string inReferencedFileRelPathToVol, bool inNonArchiveLocalFile, string inPrivatePathWithFileName, bool inFMTFile, bool inCATFile, bool inDESCFile, string inDescriptionName, bool inSTRUCTUREFile, bool inLABELORDATAFile, bool inDATAMAPPROJECTIONFile, bool inExists, long inKBytles, string inCreationTime, string inModificationTime, string inFileDescription, string inPublicUrl, int inKeywordIndex, int inKeywordObjectIndex, int inKeywordGroupIndex, int inRecord_Bytes, int inFile_Records, string inFile_Type)
        {
            objReferencedFileName = inReferencedFileName;
            objReferencedFileRelPathToVol = inReferencedFileRelPathToVol;
            objNonArchiveLocalFile = inNonArchiveLocalFile;
            objPrivatePathWithFileName = inPrivatePathWithFileName;
            objFMTFile = inFMTFile;
            objCATFile = inCATFile;
            objDESCFile = inDESCFile;
            objDescriptionName = inDescriptionName;
            objSTRUCTUREFile = inSTRUCTUREFile;
            objLABELORDATAFile = inLABELORDATAFile;
            objDATAMAPPROJECTIONFile = inDATAMAPPROJECTIONFile;
            objExists = inExists;
            objKBytes = inKBytles;
            objThumbnailPrivatePath = "";
            objCreationTime = inCreationTime;
            objModificationTime = inModificationTime;
            objFileDescription = inFileDescription;
            objPublicUrl = inPublicUrl;
            objKeywordIndex = inKeywordIndex;
            objKeywordObjectIndex = inKeywordObjectIndex;
            objKeywordGroupIndex = inKeywordGroupIndex;
            objRecord_Bytes = inRecord_Bytes;
            objFile_Records = inFile_Records;
            objFile_Type = inFile_Type.ToUpper().Substring(0, 1);
        }
        /// <summary>
        /// With 24 arguments, the type of the size argument chooses the overload. A long size lands
        /// here, and the string after the description is taken as the comments. An int size selects
        /// the thumbnail constructor instead, where the string right after the size is the
        /// thumbnail path. This is the only constructor that sets FileComments; in the others it
        /// stays null.
        /// </summary>
        public SolvaVanLabelReferencedFile(string inReferencedFileName, string inReferencedFileRelPathToVol, bool inNonArchiveLocalFile, string inPrivatePathWithFileName, bool inFMTFile, bool inCATFile, bool inDESCFile, string inDescriptionName, bool inSTRUCTUREFile, bool inLABELORDATAFile, bool inDATAMAPPROJECTIONFile, bool inExists, long inKBytles, string inCreationTime, string inModificationTime, string inFileDescription, string inFileComments, string inPublicUrl, int inKeywordIndex, int inKeywordObjectIndex, int inKeywordGroupIndex, int inRecord_Bytes, int inFile_Records, string inFile_Type)
        {
            objReferencedFileName = inReferencedFileName;
            objReferencedFileRelPathToVol = inReferencedFileRelPathToVol;
            objNonArchiveLocalFile = inNonArchiveLocalFile;
            objPrivatePathWithFileName = inPrivatePathWithFileName;
            objFMTFile = inFMTFile;
            objCATFile = inCATFile;
            objDESCFile = inDESCFile;
            objDescriptionName = inDescriptionName;
            objSTRUCTUREFile = inSTRUCTUREFile;
            objLABELORDATAFile = inLABELORDATAFile;
            objDATAMAPPROJECTIONFile = inDATAMAPPROJECTIONFile;
            objExists = inExists;
            objKBytes = inKBytles;
            objThumbnailPrivatePath = "";
            objCreationTime = inCreationTime;
            objModificationTime = inModificationTime;
            objFileDescription = inFileDescription;
            objComments = inFileComments;
            objPublicUrl = inPublicUrl;
            objKeywordIndex = inKeywordIndex;
            objKeywordObjectIndex = inKeywordObjectIndex;
            objKeywordGroupIndex = inKeywordGroupIndex;
            objRecord_Bytes = inRecord_Bytes;
            objFile_Records = inFile_Records;
            objFile_Type = inFile_Type.ToUpper().Substring(0, 1);
        }

        /// <summary>
        /// The thumbnail path sits right after the size and before the creation time. Every string
        /// after it is therefore one place later than in the first constructor.
        /// </summary>
        public SolvaVanLabelReferencedFile(string inReferencedFileName, string inReferencedFileRelPathToVol, bool inNonArchiveLocalFile, string inPrivatePathWithFileName, bool inFMTFile, bool inCATFile, bool inDESCFile, string inDescriptionName, bool inSTRUCTUREFile, bool inLABELORDATAFile, bool inDATAMAPPROJECTIONFile, bool inExists, int inKBytles, string inThumbnailPrivatePath, string inCreationTime, string inModificationTime, string inFileDescription, string inPublicUrl, int inKeywordIndex, int inKeywordObjectIndex, int inKeywordGroupIndex, int inRecord_Bytes, int inFile_Records, string inFile_Type)
        {
            objReferencedFileName = inReferencedFileName;
            objReferencedFileRelPathToVol = inReferencedFileRelPathToVol;
            objNonArchiveLocalFile = inNonArchiveLocalFile;
            objPrivatePathWithFileName = inPrivatePathWithFileName;
            objFMTFile = inFMTFile;
            objCATFile = inCATFile;
            objDESCFile = inDESCFile;
            objDescriptionName = inDescriptionName;
            objSTRUCTUREFile = inSTRUCTUREFile;
            objLABELORDATAFile = inLABELORDATAFile;
            objDATAMAPPROJECTIONFile = inDATAMAPPROJECTIONFile;
            objExists = inExists;
            objKBytes = inKBytles;
            objThumbnailPrivatePath = inThumbnailPrivatePath;
            objCreationTime = inCreationTime;
            objModificationTime = inModificationTime;
            objFileDescription = inFileDescription;
            objPublicUrl = inPublicUrl;
            objKeywordIndex = inKeywordIndex;
            objKeywordObjectIndex = inKeywordObjectIndex;
            objKeywordGroupIndex = inKeywordGroupIndex;
            objRecord_Bytes = inRecord_Bytes;
            objFile_Records = inFile_Records;
            objFile_Type = inFile_Type.ToUpper().Substring(0, 1);
        }

        /// <summary>
        /// Returns only the file name, without the relative path.
        /// </summary>
        public override string ToString()
        {
            return objReferencedFileName;
        }

        public string ToFullString()
        {
            // The relative path and the name are written back to back with no separator between
            // them. Null strings print as empty.
            StringBuilder rt = new StringBuilder(objReferencedFileRelPathToVol + objReferencedFileName + " - " + objPrivatePathWithFileName + " - ");
            if (objNonArchiveLocalFile)
                rt.Append(" non archive local file - ");
            if (objFMTFile)
                rt.Append(" -FMT-");
            if (objCATFile)
                rt.Append(" -CAT- ");
            if (objDESCFile)
                rt.Append(" -DESC " + objDescriptionName + "- ");
            if (objSTRUCTUREFile)
                rt.Append(" -STRUC- ");
            if (objDATAMAPPROJECTIONFile)
                rt.Append(" -MAP- ");
            if (objLABELORDATAFile)
                rt.Append(" -LABEL OR DATA- ");
            if (objExists)
                rt.Append(" -EXISTS- ");
            rt.Append(" -KBytes:" + objKBytes.ToString() + "- ");
            if (!string.IsNullOrEmpty(objCreationTime))
                rt.Append(" -Creation Time " + objCreationTime + "-");
            if (!string.IsNullOrEmpty(objModificationTime))
                rt.Append(" -Modification Time " + objModificationTime + "-");
            rt.Append(" -Description: " + objFileDescription + " -  -URL Override: " + objPublicUrl + " -  -Keyword index: " + objKeywordIndex.ToString() + " -  -Object index: " + objKeywordObjectIndex.ToString() + " -  -Group index: " + objKeywordGroupIndex.ToString() + " -  -Record bytes: " + objRecord_Bytes.ToString() + " -  -ThumbPrivatePath: " + objThumbnailPrivatePath + " -  -File records: " + objFile_Records.ToString() + " -  -File type: " + objFile_Type + " - ");
            return rt.ToString();
        }

        private string objReferencedFileName;
        private string objReferencedFileRelPathToVol;
        private string objPrivatePathWithFileName;

        /// <summary>
        /// sets if it is a Non archive local file
        /// </summary>
        private bool objNonArchiveLocalFile;

        /// <summary>
        /// sets if it is an FMT File
        /// </summary>
        private bool objFMTFile;

        /// <summary>
        /// sets if it is a CAT file
        /// </summary>
        private bool objCATFile;

        /// <summary>
        /// sets if it is a DESC file
        /// </summary>
        private bool objDESCFile;

        /// <summary>
        /// Sets the description file name
        /// </summary>
        private string objDescriptionName;

        /// <summary>
        /// sets if it is a STRUCTURE file
        /// </summary>
        private bool objSTRUCTUREFile;

        /// <summary>
        /// sets if it is a LABEL or DATA file
        /// </summary>
        private bool objLABELORDATAFile;

        /// <summary>
        /// sets if it is a DATA or MAP PROJECTION file
        /// </summary>
        private bool objDATAMAPPROJECTIONFile;

        private bool objExists;
        /// <summary>
        /// Declared long, so both the int and the long constructors store it without narrowing.
        /// </summary>
        private long objKBytes;
        private string objThumbnailPrivatePath;

        // This are the default values from .DESc
        private string objCreationTime;
        private string objModificationTime;
        private string objFileDescription;

        /// <summary>
        /// Gets or sets the file comments
        /// </summary>
        private string objComments;

        private string objPublicUrl;

        private int objKeywordIndex;

        private int objKeywordObjectIndex;

        private int objKeywordGroupIndex;

        private int objRecord_Bytes;

        private int objFile_Records;

        /// <summary>
        /// Always exactly one character.
        /// </summary>
        private string objFile_Type;

        /// <summary>
        /// File name as label keyword indicates
        /// </summary>
        public string ReferencedFileName { get { return objReferencedFileName; } }

        /// <summary>
        /// File path as indicated in the Label
        /// </summary>
        public string ReferencedFileRelPathToVol { get { return objReferencedFileRelPathToVol; } }

        /// <summary>
        /// Path with respect to the private downloads path e.g. '/Data/Workspace/downloads/'
        /// </summary>
        public string PrivatePathWithFileName { get { return objPrivatePathWithFileName; } }

        /// <summary>
        /// True if not from archive but local private
        /// </summary>
        public bool UseNonArchiveLocalFile { get { return objNonArchiveLocalFile; } }

        /// <summary>
        /// True if file is FMT File
        /// </summary>
        public bool FMTFile { get { return objFMTFile; } }

        /// <summary>
        /// True if file is CAT file
        /// </summary>
        public bool CATFile { get { return objCATFile; } }

        /// <summary>
        /// True if file is DESc file
        /// </summary>
        public bool DESCFile { get { return objDESCFile; } }

        /// <summary>
        /// Gets the description file name
        /// </summary>
        public string DescriptionName { get { return objDescriptionName; } }

        /// <summary>
        /// True if file is STRUCTURE file
        /// </summary>
        public bool STRUCTUREFile { get { return objSTRUCTUREFile; } }

        /// <summary>
        /// True if file is LABEL OR DATA file
        /// </summary>
        public bool LABELORDATAFile { get { return objLABELORDATAFile; } }

        /// <summary>
        /// True if file is DATA or mapprojection file
        /// </summary>
        public bool DATAMAPPROJECTIONFile { get { return objDATAMAPPROJECTIONFile; } }

        /// <summary>
        /// True if file existed and corresponding to GetCompletePrivatePath
        /// </summary>
        public bool Exists { get { return objExists; } }

        /// <summary>
        /// File KBytes, if DESc 
        /// </summary>
        public long KBytes { get { return objKBytes; } }

        /// <summary>
        /// Path with respect to the private downloads path e.g. '/Data/Workspace/downloads/'
        /// of the Thumbnail imag
        /// </summary>
        public string ThumbnailPrivatePath { get { return objThumbnailPrivatePath; } }

        #region data from .DESc

        /// <summary>
        /// Creation Date from .DESc
        /// </summary>
        public string CreationTime { get { return objCreationTime; } }

        /// <summary>
        /// Last Modification Date from .DESc
        /// </summary>
        public string ModificationTime { get { return objModificationTime; } }

        /// <summary>
        /// File Description from .DESc
        /// </summary>
        public string FileDescription { get { return objFileDescription; } set { objFileDescription = value; } }

        /// <summary>
        /// Gets or sets the file comments
        /// </summary>
        public string FileComments { get { return objComments; } set { objComments = value; } }

        /// <summary>
        /// Stored as passed in. ToFullString prints it under "URL Override".
        /// </summary>
        public string PublicUrl { get { return objPublicUrl; } }

        /// <summary>
        /// File index in the keyword Array (previously called SourceIndex), which is also its ond (and the keword set in here are the ones ended in the row)
        /// </summary>
        public int KeywordIndex { get { return objKeywordIndex; } }
        /// <summary>
        /// Object index in the keyword Array (also the keyword set ended in the OBJECT = row)
        /// </summary>
        public int KeywordObjectIndex { get { return objKeywordObjectIndex; } }
        /// <summary>
        /// Group index in the keyword Array (also the keyword set ended in the GROUP = row)
        /// </summary>
        public int KeywordGroupIndex { get { return objKeywordGroupIndex; } }

        /// <summary>
        /// Stored as passed in, with no check against Record_Bytes or KBytes.
        /// </summary>
        public int File_Records { get { return objFile_Records; } }

        public int Record_Bytes { get { return objRecord_Bytes; } }

        /// <summary>
        /// The first character of the constructor argument, upper-cased.
        /// </summary>
        public string File_Type { get { return objFile_Type; } }

        #endregion
    }
}
