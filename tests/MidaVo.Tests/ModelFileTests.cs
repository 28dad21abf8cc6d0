/*
 * Round-trips the skin through XML files, reads the report definition classes from XML fragments,
 * and turns query rows into objects of a generated type. The skin and the data reader are shared
 * static state in SharedModel, so the tests reset the skin and close the reader after use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MidaVo.Core.Core.DynamicReports;
using MidaVo.Core.Core.DynamicReports.ReportDefinition;
using MidaVo.Core.Core.Helpers;
using MidaVo.Core.Core.Model;
using MidaVo.Core.Model;
using MidaVo.Droid.Screens.Communication;
using Xunit;

namespace MidaVo.Tests
{
    /// <summary>Skins and report definitions as XML; query rows as objects.</summary>
    public class ModelFileTests
    {
        [Fact]
        public void SkinIsExportedAndImportedAsXml()
        {
            string file = Path.Combine(App.Home, "skin.xml");
            SharedModel.skin = new Skin { ForeColor = "1;2;3", ResolutionWidth = 1080 };
            // The export returns true when the file is written. The import below reads back the
            // two values set here.
            Assert.True(SkinManager.ExportCurrentSkinToXML(file));

            Skin skin = SkinManager.ImportCurrentSkinFromXML(file);
            Assert.Equal("1;2;3", skin.ForeColor);
            Assert.Equal(1080, skin.ResolutionWidth);

            File.WriteAllText(file, "<!DOCTYPE Skin [<!ENTITY e \"9;9;9\">]><Skin><ForeColor>&e;</ForeColor></Skin>");
            // A file that defines a DTD entity gives the default ForeColor, the same result as a
            // missing file.
            Assert.Equal(new Skin().ForeColor, SkinManager.ImportCurrentSkinFromXML(file).ForeColor);
            Assert.Equal(new Skin().ForeColor, SkinManager.ImportCurrentSkinFromXML(Path.Combine(App.Home, "missing.xml")).ForeColor);
            // The shared skin is reset so later tests see defaults.
            SharedModel.skin = new Skin();
        }

        /// <summary>
        /// The root attribute names the element after the class, so each fragment's root must match
        /// the type name.
        /// </summary>
        static T Read<T>(string xml) => (T)new XmlSerializer(typeof(T), new XmlRootAttribute(typeof(T).Name)).Deserialize(new StringReader(xml));

        [Fact]
        public void ReportDefinitionSectionsReadFromXml()
        {
            var settings = Read<ReportSettings>("<ReportSettings><FontName>Courier</FontName><PageWidth>40</PageWidth><BoldSeq>[#B#]</BoldSeq></ReportSettings>");
            Assert.Equal(40, settings.PageWidth);
            Assert.Equal("[#B#]", settings.BoldSeq);

            var detail = Read<ReportDetail>(
                "<ReportDetail><SQLQueries><SQLCommand><SQLCommandID>Q1</SQLCommandID><SQLiteCommandText>SELECT * FROM DocumentLine WHERE DocumentID = @id</SQLiteCommandText>" +
                "<SQLCommandParameter><ParameterName>@id</ParameterName><ParameterType>String</ParameterType></SQLCommandParameter></SQLCommand></SQLQueries>" +
                "<TextElement><ElementID>T1</ElementID><Text><TextID>1</TextID><Text>Artigo</Text><Field><SQLCommandID>Q1</SQLCommandID><FieldName>ArticleId</FieldName><FieldLength>10</FieldLength></Field></Text></TextElement>" +
                "<SubReport><SubReportID>S</SubReportID><ReportFile>lotes.xml</ReportFile><Relation><SQLCommandID>Q1</SQLCommandID><MainParameterName>LineNumber</MainParameterName><SubParameterName>@line</SubParameterName></Relation></SubReport>" +
                "<DetailSettings><RowHeight>1</RowHeight><MaxRows>20</MaxRows></DetailSettings></ReportDetail>");
            // The parameter list is exposed as SkyDBCommandParameter, while its XML element is
            // SQLCommandParameter.
            Assert.Equal("@id", detail.SQLQueries.Single().SkyDBCommandParameter.Single().ParameterName);
            Assert.Equal("ArticleId", detail.TextElement.Single().Text.Single().Field.FieldName);
            Assert.Equal("@line", detail.SubReport.Single().Relation.Single().SubParameterName);
            Assert.Equal(20, detail.DetailSettings.MaxRows);

            var footer = Read<ReportFooter>("<ReportFooter><SubReport><ReportFile>total.xml</ReportFile><Relation><MainParameterName>DocumentID</MainParameterName><SubParameterName>@doc</SubParameterName></Relation></SubReport></ReportFooter>");
            Assert.Equal("@doc", footer.SubReport.Single().Relation.Single().SubParameterName);

            // The parameter type is parsed from the same text that ParameterType holds in the XML.
            var parameter = new SQLiteCommandParameter("Q1", "@id", (DbType)Enum.Parse(typeof(DbType), "String"), "D1");
            Assert.Equal(DbType.String, parameter.ParameterType);
        }

        [Fact]
        public void QueryRowsBecomeObjectsWithAPropertyPerColumn()
        {
            Session.Load();
            // The reader is the shared SkyDBDataReader, passed by reference, and it must be closed
            // before the next query opens one.
            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT CompanyID, CompanyName, 5 AS Rank FROM Company WHERE CompanyID = 'C1'", ref SharedModel.SkyDBDataReader);
            List<object> rows = DynamicClassGenerator.ConvertToList(SharedModel.SkyDBDataReader);
            SharedModel.SkyDBDataReaderClose();

            object row = rows.Single();
            Assert.Equal("Loja", row.GetType().GetProperty("CompanyName").GetValue(row));
            // Each column becomes a property of the same name. The integer literal comes back as a
            // long, because SQLite integers are 64-bit.
            Assert.Equal(5L, row.GetType().GetProperty("Rank").GetValue(row));

            SharedModel.SkyDBDataReader = SharedModel.SqlReader("SELECT CompanyID FROM Company WHERE 1 = 2", ref SharedModel.SkyDBDataReader);
            // A query that returns no rows gives an empty list rather than null.
            Assert.Empty(DynamicClassGenerator.ConvertToList(SharedModel.SkyDBDataReader));
            SharedModel.SkyDBDataReaderClose();
        }
    }
}
