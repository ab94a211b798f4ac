/*
 * Checks the text lookup by section and key. A stored text is returned as is, and a key missing
 * from its section comes back as the key itself. Any extra arguments are appended after the text,
 * one per line.
 */
using System;
using Lorrania.Resources;
using Xunit;

namespace Lorrania.Tests.Client
{
    public class GUILanguageTests
    {
        [Fact]
        public void StoredTextsAreFoundBySectionAndKey()
        {
            Assert.Equal("Error", LorraniaGUILanguage.GetGUIText("Common", "ErrorDialogTitle"));
            // The section is part of the key.
            Assert.Equal("ErrorDialogTitle", LorraniaGUILanguage.GetGUIText("Trak", "ErrorDialogTitle"));
        }

        [Fact]
        public void MissingTextsShowTheKeyAndArgumentsFollowOneALine()
        {
            Assert.Equal("NoSuchText", LorraniaGUILanguage.GetGUIText("Common", "NoSuchText"));
            Assert.Equal("Unable to save the data:" + Environment.NewLine + "timeout",
                LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", "timeout"));
            // MachineLimit has no text in the License section, so the key is returned, followed by
            // both arguments.
            Assert.Equal("MachineLimit" + Environment.NewLine + "12" + Environment.NewLine + "10",
                LorraniaGUILanguage.GetGUIText("License", "MachineLimit", "12", "10"));
        }
    }
}
