/*
 * Checks the text forms of one referenced file. ToString gives the bare name, while ToFullString
 * joins the relative path to the name and then lists the full path, flags, size, indexes and
 * record values.
 */
using PDS.Geo.Core;
using Xunit;

namespace PDS.Geo.Core.Tests
{
    public class SolvaVanLabelReferencedFileTests
    {
        [Fact]
        public void ReferencedFileIsWrittenOut()
        {
            SolvaVanLabelReferencedFile rt = new SolvaVanLabelReferencedFile("IMAGE.FMT", "LABEL/", false, "/data/LABEL/IMAGE.FMT", true, false, false, "", false, false, false, true, 3L, "", "", "", "", 6, 0, 0, 512, 20, "fixed_length");
            Assert.Equal("IMAGE.FMT", rt.ToString());
            Assert.Equal("F", rt.File_Type);
            Assert.Equal("LABEL/IMAGE.FMT - /data/LABEL/IMAGE.FMT -  -FMT- -EXISTS-  -KBytes:3-  -Description:  -  -URL Override:  -  -Keyword index: 6 -  -Object index: 0 -  -Group index: 0 -  -Record bytes: 512 -  -ThumbPrivatePath:  -  -File records: 20 -  -File type: F - ", rt.ToFullString());
        }
    }
}
