/*
 * Tests the field rules and relations on their own. Each rule is given its parameter in
 * Description, the field's type and a raw value, with an empty data set. Each relation reads a
 * small PLU and ET set built by hand.
 */
using System;
using System.Data;
using MTImportConfig;
using MTImportConfig.Regular;
using MTImportConfig.Relation;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The branches of the field rules and relations that AbstractParseFile.ParseValue runs.
    /// </summary>
    public class RuleTests
    {
        private static string Run(IRegular rule, string description, string type, string value)
        {
            // The rule reads its parameter from Description, so that is set before Execue.
            rule.Description = description;
            return rule.Execue(value, new FieldEntity { FieldType = type }, new DataSet());
        }

        [Fact]
        public void PriceRulesShiftTheDecimalPoint()
        {
            foreach (IRegular rule in new IRegular[] { new PriceRegular(), new Price2Regular() })
            {
                // A parameter of 2 moves the point two places: 12345 gives 123.45, compared
                // through ToString so the current culture's separator matches. A value that
                // already has a point is left as it is. A parameter that is not a number leaves
                // the value unchanged and resets Description to "0".
                Assert.Equal(123.45.ToString(), Run(rule, "2", "double", "12345"));
                Assert.Equal("12.34", Run(rule, "2", "double", "12.34"));
                Assert.Equal("12345", Run(rule, "two", "double", "12345"));
                Assert.Equal("0", rule.Description);
            }
        }

        [Fact]
        public void FlagRulesCompareWithTheParameterOnlyForBooleanFields()
        {
            // StueckRegular gives 0 when the value equals the parameter ignoring case, and 1
            // otherwise. The comparison is made only for a Boolean field, so a string field gives
            // 1 even on a match. BooleanRegular gives the reverse, 1 on a match ignoring case,
            // also for a lower-case "boolean" type, and 0 for a string field.
            Assert.Equal("0", Run(new StueckRegular(), "KG", "Boolean", "kg"));
            Assert.Equal("1", Run(new StueckRegular(), "kg", "Boolean", "st"));
            Assert.Equal("1", Run(new StueckRegular(), "kg", "string", "kg"));
            Assert.Equal("1", Run(new BooleanRegular(), "y", "boolean", "Y"));
            Assert.Equal("0", Run(new BooleanRegular(), "Y", "Boolean", "N"));
            Assert.Equal("0", Run(new BooleanRegular(), "Y", "string", "Y"));
        }

        [Fact]
        public void SellByDaysReadsCountAndUnit()
        {
            // The expected values: 501 gives 150 and 0700 gives 7, while 0702 and 12345 come back
            // unchanged. A non-digit throws FormatException, which the import logs as a bad line.
            Assert.Equal("150", Run(new BRALATOSellByDaysRegular(), "", "integer", "501"));
            Assert.Equal("7", Run(new BRALATOSellByDaysRegular(), "", "integer", "0700"));
            Assert.Equal("0702", Run(new BRALATOSellByDaysRegular(), "", "integer", "0702"));
            Assert.Equal("12345", Run(new BRALATOSellByDaysRegular(), "", "integer", "12345"));
            Assert.Throws<FormatException>(() => Run(new BRALATOSellByDaysRegular(), "", "integer", "07x0"));
        }

        [Fact]
        public void DateAndStandardRulesFallBackOnEmptyOrBadValues()
        {
            // Dates come out as yyyy-MM-dd HH:mm:ss, with 03/04/2020 read month first. A value
            // that can't be read, or a field that isn't DateTime, gives the minimum date.
            Assert.Equal("2020-03-04 13:05:00", Run(new DateTimeRegular(), "", "DateTime", "03/04/2020 13:05"));
            Assert.Equal("0001-01-01 00:00:00", Run(new DateTimeRegular(), "", "DateTime", "soon"));
            Assert.Equal("0001-01-01 00:00:00", Run(new DateTimeRegular(), "", "string", "03/04/2020"));
            // An empty integer becomes 0, while an empty string stays empty.
            Assert.Equal("0", Run(new StandardRegular(), "", "integer", ""));
            Assert.Equal("", Run(new StandardRegular(), "", "string", ""));
            Assert.Equal("Pear", Run(new StandardRegular(), "", "string", "Pear"));
        }

        [Fact]
        public void RelationsTakeTheLatestRows()
        {
            DataSet data = new DataSet();
            DataTable plu = data.Tables.Add("PLU");
            DataTable et = data.Tables.Add("ET");
            plu.Columns.Add("plu_nr");
            plu.Columns.Add("Extra_Text_Nr");
            plu.Columns.Add("DepartmentNo");
            et.Columns.Add("Extra_Text_Nr");
            et.Columns.Add("DepartmentNo");
            et.Columns.Add("part_a");
            plu.Rows.Add("1001", "0", "5");
            et.Rows.Add("0", "6", "Fresh");
            FieldEntity extra = new FieldEntity { FieldName = "Extra_Text_Nr", FieldDefault = "0" };

            // When the latest ET row has text, ExtraNrRelation gives the latest plu_nr, 1001. When
            // that text is empty, it gives the latest PLU row's own Extra_Text_Nr, 77.
            // StandardRelation reads the named column of the latest PLU row, and gives an empty
            // string for a column that doesn't exist.
            Assert.Equal("1001", new ExtraNrRelation().Execue(data, extra));
            Assert.Equal("5", new StandardRelation().Execue(data, new FieldEntity { FieldName = "DepartmentNo" }));
            Assert.Equal("", new StandardRelation().Execue(data, new FieldEntity { FieldName = "Missing" }));

            plu.Rows.Add("1002", "77", "5");
            et.Rows.Add("0", "6", "");
            Assert.Equal("77", new ExtraNrRelation().Execue(data, extra));
        }
    }
}
