/*
 * The test finds LanvoLor's source folder from this file's compile-time path. It collects each
 * resource key named in its .cs and .xaml files and checks each key against the x:Key attributes
 * of the English dictionary.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// FindResource throws on a missing key, so every key that the code names stands in the
    /// English strings.
    /// </summary>
    public class StringResourceTests
    {
        [Fact]
        public void EveryKeyTheCodeNamesStandsInTheEnglishStrings()
        {
            string project = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "001_LanvoLor", "src", "LanvoLor");
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var keys = XDocument.Load(Path.Combine(project, "Resource", "StringResource.xaml"))
                .Root.Elements().Select(e => (string)e.Attribute(x + "Key")).ToHashSet();

            // Group 1 takes the quoted first argument of FindResource or SaveSettingsException,
            // group 2 a DynamicResource name. A hit fills one group, so joining both gives the
            // key, e.g. FindResource("General_Tab_Name") gives General_Tab_Name.
            Regex named = new Regex("(?:FindResource|SaveSettingsException)\\(\"(\\w+)\"|DynamicResource (\\w+)\\}");
            var missing = Directory.GetFiles(project, "*.*", SearchOption.AllDirectories)
                .Where(f => f.EndsWith(".cs") || f.EndsWith(".xaml"))
                .SelectMany(f => named.Matches(File.ReadAllText(f)).Select(m => m.Groups[1].Value + m.Groups[2].Value))
                .Distinct().Where(k => !keys.Contains(k)).ToList();

            // A known key must be present, so the test fails when the dictionary's keys were not
            // read at all.
            Assert.Contains("General_Tab_Name", keys);
            Assert.Empty(missing);
        }

        private static string SourceFile([CallerFilePath] string path = "")
        {
            return path;
        }
    }
}
