using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using propertiesManagerWPF.recursiverunner;
using Xunit;
using Def = propertiesManagerWPF.recursiverunner.CRecursiveXMLDefinition;

namespace propertiesManager.Tests.Runner
{
    // DesignTable.Instance is one per process: the tests that load it run one at a time.
    [Collection("DesignTable.Instance")]
    public class RunnerTests : IDisposable
    {
        readonly string m_dir = Directory.CreateTempSubdirectory("runner").FullName;

        public void Dispose() { Directory.Delete(m_dir, true); }

        static List<XmlElement> Rows(XmlDocument xml)
        {
            return xml.GetElementById(Def.TABLETAG).ChildNodes.Cast<XmlElement>().ToList();
        }

        static string Cell(XmlElement row, long xid)
        {
            return row.ChildNodes.Cast<XmlElement>().First(c => c.GetAttribute(Def.COLUMN_ATTR_ID) == xid.ToString()).GetAttribute(Def.COLUMN_ATTR_VALUE);
        }

        [Fact]
        public void GenerateGivesEveryCombinationForASingleRowTableAndKeepsItWithTheModel()
        {
            FakeModel model = FakeModel.SingleRow();
            CRecursiveRunner runner = model.NewRunner();

            Assert.Equal(6, runner.generatePartNumbers(true));

            List<XmlElement> rows = Rows(runner.xmlDocument);
            Assert.Equal(6, rows.Select(r => Cell(r, 1) + "x" + Cell(r, 2)).Distinct().Count());
            // the part number is read back from the model for each combination
            Assert.All(rows, r => Assert.Contains("P-" + Cell(r, 1) + "-" + Cell(r, 2), r.OuterXml));
            CRecursiveRunner reopened = model.NewRunner();
            Assert.True(reopened.isXmlLoaded);
            Assert.Equal(6, reopened.getCount(Def.COUNT_ATTR_TOTAL));
        }

        [Fact]
        public void GenerateGivesARowPerTableRowForAMultipleRowTable()
        {
            FakeModel model = FakeModel.MultipleRow();
            CRecursiveRunner runner = model.NewRunner();

            Assert.Equal(3, runner.generatePartNumbers(true));
            Assert.Equal(new[] { "A", "B", "C" }, Rows(runner.xmlDocument).Select(r => Cell(r, 999)));
        }

        [Fact]
        public void TestMarksTheRowsTestedAndFailsARowTheModelRefuses()
        {
            FakeModel model = FakeModel.SingleRow();
            CRecursiveRunner runner = model.NewRunner();
            runner.generatePartNumbers(true);
            string log = Path.Combine(m_dir, "test.log");

            Assert.Equal(4, runner.testConfigurations(4, log));
            Assert.Equal(4, Rows(runner.xmlDocument).Count(r => r.HasAttribute(Def.ROW_ATTR_STATUS)));
            Assert.Equal(7, File.ReadAllLines(log, Encoding.Unicode).Length);

            Assert.Equal(2, runner.testConfigurations(10, log));
            XmlElement refused = Rows(runner.xmlDocument).Single(r => Cell(r, 1) == "30" && Cell(r, 2) == "6");
            Assert.Equal(Def.ROW_ATTR_STATUS_FAILED, refused.GetAttribute(Def.ROW_ATTR_STATUS));
            Assert.Equal(1, model.NewRunner().getCount(Def.COUNT_ATTR_FAILED));
        }

        [Fact]
        public void SaveModelsMakesAFolderPerConfigurationAndSkipsOrReplacesExistingOnes()
        {
            FakeModel model = FakeModel.SingleRow();
            CRecursiveRunner runner = model.NewRunner();
            runner.generatePartNumbers(true);
            CRecursiveXMLProcessor processor = new CRecursiveXMLProcessor(runner);
            processor.setXmlDocument(runner.xmlDocument);
            Assert.True(processor.initialize());
            string dest = Path.Combine(m_dir, "models");
            Directory.CreateDirectory(dest);

            processor.saveModels(null, 2, 4, true, dest);
            string[] folders = Directory.GetDirectories(dest);
            Assert.Equal(3, folders.Length);
            string file = Path.Combine(folders[0], "Bracket.part");
            File.WriteAllText(file, "kept");

            processor.saveModels(null, 2, 4, true, dest);
            Assert.Equal("kept", File.ReadAllText(file));
            processor.saveModels(null, 2, 4, false, dest);
            Assert.NotEqual("kept", File.ReadAllText(file));
            Assert.Equal(3, Directory.GetDirectories(dest).Length);
            Assert.Equal(3, processor.getCount(Def.COUNT_ATTR_SAVED));
        }

        [Fact]
        public void AStoredDocumentOfAnotherFormatDoesNotLoad()
        {
            FakeModel model = FakeModel.SingleRow();
            model.stored = Encoding.UTF8.GetBytes("<table id=\"table\"><row/></table>");
            CRecursiveRunner runner = model.NewRunner();

            Assert.False(new CRecursiveXMLProcessor(runner).load());
            Assert.False(runner.isXmlLoaded);
        }
    }
}
