/*
 * Tests the recursive runner and its XML processor on a fresh copy of the sample folder in a
 * temporary directory per test; Dispose removes that directory. iRunner reopens the model from
 * that directory each time, so a second runner sees whatever the first one stored with the model.
 * The collection is shared with the DesignTable tests, which keeps them from running alongside
 * each other over the DesignTable singleton. Row cells are read back from the runner's XML
 * document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Host;
using propertiesManagerWPF.recursiverunner;
using Xunit;
using Def = propertiesManagerWPF.recursiverunner.CRecursiveXMLDefinition;

namespace propertiesManager.Tests.Runner
{
    /// <summary>
    /// The runner's jobs as the add-in starts them, over a copy of the host stand-in's sample model
    /// (Length 100/150/200, Width 40/60, hole state U/S; the part number is BR-length-width-state).
    /// </summary>
    [Collection("DesignTable.Instance")]
    public class RunnerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own directory.
        /// </summary>
        readonly string m_dir = Directory.CreateTempSubdirectory("runner").FullName;

        public RunnerTests()
        {
            // Tests append to the design table and store part-number XML, so they must work on a
            // copy and leave the shared sample untouched.
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "sample")))
                File.Copy(file, Path.Combine(m_dir, Path.GetFileName(file)));
        }

        public void Dispose() { Directory.Delete(m_dir, true); }

        /// <summary>
        /// The model stands in for three of the runner's arguments. A test can wrap the default
        /// SampleSolver, for example with ExtraControl, to add a control.
        /// </summary>
        CRecursiveRunner iRunner(Func<SampleModel, IRuleSolver> solver = null)
        {
            SampleModel model = Program.open(m_dir);
            return new CRecursiveRunner(model, model, model, solver == null ? new SampleSolver(model) : solver(model));
        }

        static List<XmlElement> iRows(CRecursiveRunner runner)
        {
            // The table element is found by its id, and each of its child elements is one row.
            return runner.xmlDocument.GetElementById(Def.TABLETAG).ChildNodes.Cast<XmlElement>().ToList();
        }

        // Cells are the driven part number and configuration, then the driving variables (ids 1..3).
        static string[] iCells(XmlElement row)
        {
            return row.ChildNodes.Cast<XmlElement>().Select(c => c.GetAttribute(Def.COLUMN_ATTR_VALUE)).ToArray();
        }

        [Fact]
        public void GenerateGivesEveryCombinationAndKeepsTheTableWithTheModel()
        {
            // 3 lengths × 2 widths × 2 states give 12 rows. A newly opened runner finds the table
            // already loaded, so generatePartNumbers(true) stored it with the model.
            Assert.Equal(12, iRunner().generatePartNumbers(true));

            CRecursiveRunner reopened = iRunner();
            Assert.True(reopened.isXmlLoaded);
            List<string[]> rows = iRows(reopened).Select(iCells).ToList();
            Assert.Equal(12, rows.Select(c => string.Join("-", c.Skip(2))).Distinct().Count());
            Assert.All(rows, c => Assert.Equal("BR-" + string.Join("-", c.Skip(2)), c[0]));
        }

        [Fact]
        public void GenerateGivesARowPerDesignTableRowWithAConfigurationControl()
        {
            // Once a control named $CONFIGURATION is present, generation follows the design
            // table's three rows instead of combining the values.
            CRecursiveRunner runner = iRunner(model => new ExtraControl(new SampleSolver(model), new SampleVariable(999, "$CONFIGURATION", new SampleValues())));

            Assert.Equal(3, runner.generatePartNumbers(true));
            Assert.Equal(new[] { "BR-100-40-U,Small", "BR-150-40-U,Medium", "BR-200-60-S,Large" },
                iRows(runner).Select(r => string.Join(",", iCells(r).Take(2))));
        }

        [Fact]
        public void TestMarksTheRowsItTestsAndFailsTheOnesTheModelCannotBuild()
        {
            // The appended row adds the length value abc, so generation combines 4 lengths × 2
            // widths × 2 states into 16 rows. The 4 rows with length abc are the ones the model
            // cannot build.
            File.AppendAllText(Path.Combine(m_dir, SampleModel.DesignTableFile), "Broken,abc,40,U,BR-abc-40-U,no length\n");
            CRecursiveRunner runner = iRunner();
            Assert.Equal(16, runner.generatePartNumbers(true));
            string log = Path.Combine(m_dir, "test.log");

            // The first call tests 5 rows and marks only those. The second call, allowed 100,
            // tests the 11 rows still unmarked, which shows that rows already marked are skipped.
            Assert.Equal(5, runner.testConfigurations(5, log));
            Assert.Equal(5, iRows(runner).Count(r => r.HasAttribute(Def.ROW_ATTR_STATUS)));
            // The log is written in UTF-16, so it has to be read with Encoding.Unicode.
            Assert.Equal(17, File.ReadAllLines(log, Encoding.Unicode).Length);

            Assert.Equal(11, runner.testConfigurations(100, log));
            Assert.All(iRows(runner), r => Assert.Equal(iCells(r)[2] == "abc" ? Def.ROW_ATTR_STATUS_FAILED : Def.ROW_ATTR_STATUS_SUCCEEDED, r.GetAttribute(Def.ROW_ATTR_STATUS)));
            // The failed count is read from a newly opened runner, so the counts are stored with
            // the table.
            Assert.Equal(4, iRunner().getCount(Def.COUNT_ATTR_FAILED));
        }

        [Fact]
        public void GenerateGivesNoColumnToAControlWithoutADesignTableName()
        {
            // The extra control has one value and no design table name. The count stays 12 and
            // each row keeps 5 cells (part number, configuration and the three driving variables),
            // so the control gets no column.
            SampleValues values = new SampleValues();
            values.add("x");
            CRecursiveRunner runner = iRunner(model => new ExtraControl(new SampleSolver(model), new SampleVariable(4, null, values)));

            Assert.Equal(12, runner.generatePartNumbers(true));
            Assert.All(iRows(runner), r => Assert.Equal(5, iCells(r).Length));
        }

        [Fact]
        public void TestTakesTheHeaviestRowsFirst()
        {
            CRecursiveRunner runner = iRunner();
            runner.generatePartNumbers(true);
            List<XmlElement> rows = iRows(runner);
            // Every row weighs 9 except row 5, which weighs 10, so a test of a single row must
            // pick index 5.
            rows.ForEach(r => r.SetAttribute(Def.ROW_ATTR_WEIGHT, "9"));
            rows[5].SetAttribute(Def.ROW_ATTR_WEIGHT, "10");

            Assert.Equal(1, runner.testConfigurations(1, Path.Combine(m_dir, "test.log")));
            Assert.Equal(new[] { 5 }, Enumerable.Range(0, rows.Count).Where(i => rows[i].HasAttribute(Def.ROW_ATTR_STATUS)));
        }

        [Fact]
        public void SaveModelsMakesAFolderPerConfigurationAndSkipsOrReplacesExistingOnes()
        {
            CRecursiveRunner runner = iRunner();
            runner.generatePartNumbers(true);
            // The processor has to be given the runner's document and initialized before
            // saveModels can be called.
            CRecursiveXMLProcessor processor = new CRecursiveXMLProcessor(runner);
            processor.setXmlDocument(runner.xmlDocument);
            Assert.True(processor.initialize());
            string dest = Directory.CreateDirectory(Path.Combine(m_dir, "models")).FullName;

            // Rows 2 to 4 are counted from 1: row 1 is BR-100-40-U and row 2 is BR-100-40-S. Each
            // saved row gets a folder named from the model name, the row number and the part
            // number.
            processor.saveModels(null, 2, 4, true, dest);
            Assert.Equal(new[] { "Bracket_2_BR-100-40-S", "Bracket_3_BR-100-60-U", "Bracket_4_BR-100-60-S" },
                Directory.GetDirectories(dest).Select(Path.GetFileName).OrderBy(n => n));
            string file = Path.Combine(dest, "Bracket_2_BR-100-40-S", "Bracket.model");
            File.WriteAllText(file, "kept");

            // With true, the existing file is left as it was; with false, the model is saved over
            // it again. Neither call adds a folder, and the saved count ends at 3.
            processor.saveModels(null, 2, 4, true, dest);
            Assert.Equal("kept", File.ReadAllText(file));
            processor.saveModels(null, 2, 4, false, dest);
            Assert.Contains("Width@Sketch1=40", File.ReadAllText(file));
            Assert.Equal(3, Directory.GetDirectories(dest).Length);
            Assert.Equal(3, processor.getCount(Def.COUNT_ATTR_SAVED));
        }

        [Fact]
        public void AStoredDocumentOfAnotherFormatIsNotLoaded()
        {
            // The stored document holds a table and a row but is not in the runner's format. The
            // runner refuses to load it and the processor's load fails, yet generation still
            // builds the full 12 rows.
            File.WriteAllText(Path.Combine(m_dir, SampleModel.PartNumberXmlFile), "<table id=\"table\"><row/></table>");
            CRecursiveRunner runner = iRunner();

            Assert.False(runner.isXmlLoaded);
            Assert.False(new CRecursiveXMLProcessor(runner).load());
            Assert.Equal(12, runner.generatePartNumbers(true));
        }

        /// <summary>
        /// A property manager with one control more than the sample's, such as the configuration
        /// control (id 999) that drives the design table.
        /// </summary>
        class ExtraControl : IRuleSolver
        {
            readonly IRuleSolver m_solver;
            readonly IVariable m_control;
            public ExtraControl(IRuleSolver solver, IVariable control) { m_solver = solver; m_control = control; }
            public bool initialize() { return m_solver.initialize(); }
            public void clear() { m_solver.clear(); }
            public List<IVariable> getVariables()
            {
                return m_solver.getVariables().Append(m_control).ToList();
            }
            public List<IVariable> solve(IVariable var) { return m_solver.solve(var); }
        }
    }
}
