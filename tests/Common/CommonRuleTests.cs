/*
 * Exercises the common helpers through xUnit facts and theories. Each test builds its input in
 * memory or in a temporary file and checks the returned result. The small types declared first are
 * fixtures. FixedRecord drives the fixed-width fields, Cobro and Empresa feed the XML builder, and
 * Dated feeds the typed field. FullLog drives log rotation, and Channel carries the enum
 * attributes. The log4net repository is process-wide, so FullLog removes the appenders it adds
 * before returning.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using NPOI.HSSF.UserModel;
using ObviNix.Common.Export;
using ObviNix.Common.Extensions;
using ObviNix.Common.Fields;
using ObviNix.Common.Helpers;
using ObviNix.Common.Log;
using ObviNix.Common.Mappers.RelationshipManager;
using Xunit;

namespace ObviNix.Tests.Common
{
    /// <summary>A caller's fixed-width record: a 4-digit code padded with zeros and a 6-character name.</summary>
    public class FixedRecord : AdditionalDataGeneric<FixedRecord>
    {
        public FixedRecord() { }
        public FixedRecord(string data) : base(data) { }

        public int Code { get; set; }
        public string Name { get; set; }

        protected override void ConfigureDataProperties()
        {
            // Code fills four positions, right-aligned and padded with '0', so the tests expect 7
            // to appear as 0007 in the output.
            BuildField("code", r => r.Code, 4, FieldDataAlignEnum.Right, filler: '0');
            // Name fills six positions. shouldBeFillerStringIfNull makes a null name come out as
            // six blanks, and a longer name is expected to be cut to its first six characters
            // (Bartolomé becomes Bartol).
            BuildField("name", r => r.Name, 6, shouldBeFillerStringIfNull: true);
        }
    }

    /// <summary>
    /// Both properties share the Empresa type, so the XML test can check which one supplies the
    /// company code.
    /// </summary>
    public class Cobro
    {
        public Empresa Empresa { get; set; }
        public Empresa IngresoManual { get; set; }
    }

    public class Empresa
    {
        public string Codigo { get; set; }
    }

    /// <summary>
    /// Fixture for InnerDataField, with an int field and a nullable date field.
    /// </summary>
    public class Dated
    {
        public int Code { get; set; }
        public DateTime? Date { get; set; }
    }

    /// <summary>A log whose file is already past the rotation size when it is configured.</summary>
    public class FullLog : Log4NetBase
    {
        /// <summary>
        /// Fills the file past sizeReached before configuring, so the first write happens with the
        /// rotation threshold already crossed. It then writes through the class and through the
        /// NHibernate.SQL logger, and returns the file text.
        /// </summary>
        public string WriteAfterRotation(string path, string message, string nhibernateMessage)
        {
            File.WriteAllBytes(path, new byte[sizeReached + 1]);
            logPath = path;
            SetLoggerConfiguration(path);
            // Wait blocks until the asynchronous write finishes, so the text is on disk before it
            // is read back.
            WriteLog(message, LogType.Info).Wait();
            LogManager.GetLogger("NHibernate.SQL").Info(nhibernateMessage);

            var root = ((Hierarchy)LogManager.GetRepository()).Root;
            // ToList copies the matching appenders first because RemoveAppender changes the
            // collection being iterated. Closing them releases the file for ReadAllText and keeps
            // them from receiving later tests' output.
            foreach (var appender in root.Appenders.OfType<RollingFileAppender>().Where(a => a.File.StartsWith(Path.GetDirectoryName(path))).ToList())
            {
                appender.Close();
                root.RemoveAppender(appender);
            }
            return File.ReadAllText(logPath);
        }
    }

    public enum Channel
    {
        /// <summary>
        /// Web has both an EnumMember code and an additional code, Counter has only the EnumMember
        /// code, and Phone has neither. The enum tests cover each combination.
        /// </summary>
        [EnumMember(Value = "WEB"), AdditionalEnumValue("W1")] Web,
        [EnumMember(Value = "POS")] Counter,
        Phone
    }

    public class CommonRuleTests
    {
        [Fact]
        public void Xls_keeps_its_first_row_without_header_and_the_gaps_of_sparse_rows_and_headers()
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("Hoja");
            // Row 0 is written only to be skipped by the start row 1 passed below.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("descartada");
            var first = sheet.CreateRow(1);
            first.CreateCell(0).SetCellValue("a");
            first.CreateCell(1).SetCellValue(1.5);
            first.CreateCell(2).SetCellValue("c");
            var sparse = sheet.CreateRow(2);
            sparse.CreateCell(0).SetCellValue("d");
            sparse.CreateCell(2).SetCellValue("f");
            var path = Servers.Temp("datos.xls");
            using (var file = File.Create(path)) book.Write(file);

            // With false and 1, row 1 is data rather than column names, so its three cells define
            // three columns.
            var table = ExcelManager.GetDataTableFromExcel(path, false, 1);

            Assert.Equal(3, table.Columns.Count);
            // The numeric 1.5 comes back as the string "1.5". The sparse row's missing middle cell
            // comes back as DBNull instead of f shifting left.
            Assert.Equal(new object[] { "a", "1.5", "c" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "d", DBNull.Value, "f" }, table.Rows[1].ItemArray);
            // With true and 2, the sparse row supplies the column names, and its empty cell gets
            // the DataTable default name Column1.
            Assert.Equal(new[] { "d", "Column1", "f" }, ExcelManager.GetDataTableFromExcel(path, true, 2).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void Text_files_parse_by_separator_or_fixed_widths()
        {
            var path = Servers.Temp("datos.txt");
            // Line one is skipped by start row 1 and line two is the header. The ";" line, with
            // both fields empty, is expected to be dropped, leaving two rows. Writing in Latin-1
            // checks that Ñ and ú survive the read.
            File.WriteAllText(path, "cabecera\nId;Nombre\n1;Ñandú\n;\n2;\n", Encoding.GetEncoding("iso-8859-1"));

            var delimited = ExcelManager.ParseToDataTable(path, ";", null, 1, true);

            Assert.Equal(new[] { "Id", "Nombre" }, delimited.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, delimited.Rows.Count);
            Assert.Equal("Ñandú", delimited.Rows[0]["Nombre"]);
            Assert.Equal(DBNull.Value, delimited.Rows[1]["Nombre"]);

            File.WriteAllText(path, "001Ana  X\n002Bo\n");
            // Widths 3, 5 and 1 slice "001Ana  X" into 001, "Ana  " (trimmed to Ana) and X. The
            // short line "002Bo" yields DBNull for the slice past its end.
            var fixedWidth = ExcelManager.ParseToDataTable(path, null, new System.Collections.Generic.List<int> { 3, 5, 1 }, 0, false);

            Assert.Equal(new object[] { "001", "Ana", "X" }, fixedWidth.Rows[0].ItemArray);
            Assert.Equal(new object[] { "002", "Bo", DBNull.Value }, fixedWidth.Rows[1].ItemArray);
        }

        [Theory]
        [InlineData(1, "A")]
        [InlineData(26, "Z")]
        [InlineData(27, "AA")]
        [InlineData(30, "AD")]
        [InlineData(702, "ZZ")]
        public void Excel_column_letters(int column, string letters)
        {
            // Letters follow bijective base 26, with no zero digit: 27 = 1×26 + 1 gives AA, 30 =
            // 1×26 + 4 gives AD, and 702 = 26×26 + 26 gives ZZ.
            Assert.Equal(letters, new ExcelExportManager<Person>().GetLettersIndexColumn(column));
        }

        [Fact]
        public void Fixed_width_fields_pad_cut_and_check_the_length()
        {
            var record = new FixedRecord { Code = 7, Name = "Bartolomé" };
            Assert.Equal("100007Bartol", record.ToString());

            record = new FixedRecord { Code = 12345 };
            Assert.Equal("101234      ", record.ToString());

            // A nine-character input does not fill the positions the two fields need, so
            // construction is expected to throw with this message.
            Assert.Equal("Campo AdditionalData invalido", Assert.Throws<Exception>(() => new FixedRecord("100042Ana")).Message);
            // A code of all zeros parses to 0, and a blank name is accepted.
            Assert.Equal(0, new FixedRecord("100000      ").Code);
        }

        [Fact]
        public void Typed_fields_keep_the_value_on_a_blank_slice_and_format_nullable_dates()
        {
            var dated = new Dated { Code = 5, Date = new DateTime(2024, 1, 8) };
            // The slice "0000" consists only of filler, so SetStringValue is expected to leave
            // Code at 5 rather than set it to 0.
            new InnerDataField<Dated, int>(dated, d => d.Code, 4, FieldDataAlignEnum.Right, filler: '0').SetStringValue("0000");
            Assert.Equal(5, dated.Code);
            // Once the nullable date has a value, it is formatted with the given pattern, with no
            // separators.
            Assert.Equal("20240108", new InnerDataField<Dated, DateTime?>(dated, d => d.Date, 8, format: "yyyyMMdd").ToString());
        }

        [Fact]
        public void Whole_word_replace_leaves_the_tail_of_a_longer_word()
        {
            // Only the standalone "papa" is replaced. The "papa" inside "mamapapa" follows other
            // letters, so it is not a whole word and stays.
            Assert.Equal("X y mamapapa", "papa y mamapapa".ReplaceWholeWord("papa", "X"));
        }

        [Fact]
        public void Relationship_map_gives_null_for_a_database_null()
        {
            var table = new DataTable();
            table.Columns.Add("name");
            table.Columns.Add("amount", typeof(decimal));
            table.Rows.Add(DBNull.Value, 2.5m);

            // A DBNull cell maps to a null Name, while the typed decimal column maps straight to
            // Amount through the list variant.
            Assert.Null(new RelationshipMap().MapEntity<Person>(table).Name);
            Assert.Equal(2.5m, new RelationshipMap().MapEntityList<Person>(table).Single().Amount);
        }

        [Fact]
        public void Rotated_log_still_leaves_out_nhibernate_entries()
        {
            var text = new FullLog().WriteAfterRotation(Servers.Temp("sydeno.log"), "after rotation", "select 1");

            Assert.Contains("after rotation", text);
            // The NHibernate.SQL entry is expected to stay out of the file even after rotation.
            Assert.DoesNotContain("select 1", text);
        }

        [Theory]
        [InlineData(null, null)]
        [InlineData("", "")]
        [InlineData("abc", "abc")]
        [InlineData("=QYhVmJ", "=QYhVmJ")]
        public void Moonwalk_decoding_leaves_empty_and_odd_length_input_as_it_is(string input, string output)
        {
            // Null and empty input come back as given, and odd-length inputs are returned
            // unchanged rather than decoded.
            Assert.Equal(output, Encoding.UTF8.DecodeMoonWalkBase64(input));
        }

        [Theory]
        [InlineData("www.example.com.ar", "www", "example.com.ar")]
        [InlineData("localhost", null, null)]
        [InlineData("example.com", null, "example.com")]
        public void Url_parts(string domain, string subdomain, string withoutSubdomain)
        {
            Assert.Equal(subdomain, UrlHelper.GetSubDomain(domain));
            Assert.Equal(withoutSubdomain, UrlHelper.GetWithoutSubDomain(domain));
        }

        [Theory]
        [InlineData("https://a.b/c", true, "a.b")]
        [InlineData("http://a.b:8080/c", false, "a.b")]
        [InlineData("ftp://a.b/c", false, null)]
        [InlineData("", false, null)]
        public void Url_scheme_and_domain(string url, bool https, string domain)
        {
            // Only https counts as secure. The port is dropped from the domain, and ftp or an
            // empty string gives no domain.
            Assert.Equal(https, UrlHelper.IsHttps(url));
            Assert.Equal(domain, UrlHelper.GetDomainFromUrl(url));
        }

        [Theory]
        [InlineData(Channel.Web, "WEB", "W1")]
        [InlineData(Channel.Counter, "POS", "Counter")]
        [InlineData(Channel.Phone, "Phone", "Phone")]
        public void Enum_codes_map_both_ways(Channel channel, string member, string additional)
        {
            // Lookups run both ways. Without EnumMember, the code falls back to the member name
            // (Phone), and without an additional value, the additional code also falls back to the
            // name (Counter).
            Assert.Equal(member, Enums.ToEnumValueString(channel));
            Assert.Equal(channel, Enums.GetEnumValueByEnumMemberString<Channel>(member));
            Assert.Equal(additional, channel.GetAdditionalStringValue());
            Assert.Equal(channel, Enums.GetAdditionalEnumValue<Channel>(additional));
        }

        [Fact]
        public void Unknown_enum_codes_give_null()
        {
            // Codes match case-sensitively, so web finds nothing. An unknown additional code gives
            // null, and ToEnumString throws for Phone, which has no EnumMember attribute.
            Assert.Null(Enums.GetEnumValueByEnumMemberString<Channel>("web"));
            Assert.Null(Enums.GetAdditionalEnumValue<Channel>("W2"));
            Assert.Throws<InvalidOperationException>(() => Enums.ToEnumString(Channel.Phone));
        }

        [Fact]
        public void Next_weekday_is_the_given_date_when_it_falls_on_that_day()
        {
            // The starting date is itself a Monday, so asking for the next Monday returns that
            // same date rather than one a week later.
            Assert.Equal(new DateTime(2024, 1, 8), DateTimeHelpers.GetNext(new DateTime(2024, 1, 8), DayOfWeek.Monday));
        }

        [Fact]
        public void Cobro_express_company_code_comes_from_its_own_document()
        {
            var manual = new Empresa { Codigo = "7" };
            // The company code comes from the Empresa property even when IngresoManual also holds
            // a company. The second call, with only IngresoManual set, is expected to produce XML
            // without E1.
            Assert.Contains("<CodigoEmpresa>E1</CodigoEmpresa>", ObviNix.Common.Helpers.XmlManager.CobroExpressXML(new Cobro { Empresa = new Empresa { Codigo = "E1" }, IngresoManual = manual }));
            Assert.DoesNotContain("E1", ObviNix.Common.Helpers.XmlManager.CobroExpressXML(new Cobro { IngresoManual = manual }));
        }
    }
}
