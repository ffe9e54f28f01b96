/*
 * Integration tests for MySQLHelper against a live server. Each test builds databases and tables
 * through the helper, then reads information_schema through the inherited Rows to see what the
 * server actually holds. Failures are checked as an NOK prefix, a null DataSet or a negative
 * count. Server drops dbc_test and DBC_TEST before and after every test, so each test starts
 * without either database.
 */
using System.Collections.Generic;
using System.Data;
using DatabaseClient;
using DatabaseClient.DBHelper;
using Xunit;

namespace DatabaseClient.Tests
{
    public class MySQLHelperTests : Server
    {
        public MySQLHelperTests() : base("dbc_test", "DBC_TEST")
        {
        }

        /// <summary>
        /// Returns the named schema's default charset and collation, or null when
        /// information_schema has no row for it; the tests use that null as a does-not-exist check.
        /// </summary>
        private DataRow Schema(string name)
        {
            DataRowCollection rows = Rows("SELECT DEFAULT_CHARACTER_SET_NAME, DEFAULT_COLLATION_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '" + name + "'");
            return rows.Count == 0 ? null : rows[0];
        }

        /// <summary>
        /// Every table built here lives in dbc_test, so a test must create that database first when
        /// it expects OK.
        /// </summary>
        private static NewTableInfo Table(string name, params TableFieldInfo[] fields)
        {
            NewTableInfo table = new NewTableInfo();
            table.DatabaseName = "dbc_test";
            table.TableName = name;
            table.Fields.AddRange(fields);
            return table;
        }

        #region CreateDatabase

        [Theory]
        [InlineData(DatabaseCollation.GB2312_BIN, "gb2312", "gb2312_bin")]
        [InlineData(DatabaseCollation.LATIN1_DEFAULT, "latin1", "latin1_swedish_ci")]
        [InlineData(DatabaseCollation.SERVER_DEFAULT, null, null)]
        public void CreateDatabase_UsesTheCharsetAndCollation(DatabaseCollation collation, string charSet, string collationName)
        {
            // SERVER_DEFAULT passes no charset, so the expected values are the server's own
            // defaults.
            if (charSet == null)
            {
                DataRow server = Rows("SELECT @@character_set_server, @@collation_server")[0];
                charSet = server[0].ToString();
                collationName = server[1].ToString();
            }

            Assert.StartsWith("OK", Helper.CreateDatabase("dbc_test", collation));

            DataRow schema = Schema("dbc_test");
            Assert.Equal(charSet, schema[0]);
            Assert.Equal(collationName, schema[1]);
        }

        [Fact]
        public void CreateDatabase_ExistingNameInAnyCase_GivesNOKAndChangesNothing()
        {
            Assert.StartsWith("OK", Helper.CreateDatabase("dbc_test", DatabaseCollation.GB2312_BIN));

            // A name differing only in case counts as existing, and so does the exact name.
            Assert.StartsWith("NOK", Helper.CreateDatabase("DBC_TEST", DatabaseCollation.UTF8_BIN));
            Assert.StartsWith("NOK", Helper.CreateDatabase("dbc_test", DatabaseCollation.UTF8_BIN));

            // No second schema appears under the other spelling, and the collation from the first
            // call survives.
            Assert.Null(Schema("DBC_TEST"));
            Assert.Equal("gb2312_bin", Schema("dbc_test")[1]);
        }

        #endregion

        #region DeleteDatabase

        [Fact]
        public void DeleteDatabase_DropsIt_AndAMissingNameGivesNOK()
        {
            Helper.CreateDatabase("dbc_test", DatabaseCollation.SERVER_DEFAULT);

            Assert.StartsWith("OK", Helper.DeleteDatabase("dbc_test"));
            Assert.Null(Schema("dbc_test"));

            // Dropping a database that is already gone reports NOK.
            Assert.StartsWith("NOK", Helper.DeleteDatabase("dbc_test"));
        }

        #endregion

        #region CreateTable

        [Fact]
        public void CreateTable_WritesColumnsKeyIndexesAndEngine()
        {
            Helper.CreateDatabase("dbc_test", DatabaseCollation.UTF8_DEFAULT);

            // Name checks quote escaping in default and comment, Code a NOT NULL column, Kind and
            // Tags the ENUM and SET value lists, Small the TINTYINT mapping.
            TableFieldInfo name = Field("Name", DBDataType.VARCHAR);
            name.DataLength = 20;
            name.DefaultValue = "it's";
            name.Comment = "名字 'quoted'";
            TableFieldInfo code = Field("Code", DBDataType.CHAR);
            code.DataLength = 3;
            code.IsNull = false;
            TableFieldInfo kind = Field("Kind", DBDataType.ENUM);
            kind.enumInfo.AddRange(new[] { "a", "b'c" });
            TableFieldInfo tags = Field("Tags", DBDataType.SET);
            tags.enumInfo.AddRange(new[] { "x", "y" });
            TableFieldInfo small = Field("Small", DBDataType.TINTYINT);

            NewTableInfo table = Table("t1", name, code, kind, tags, small);
            table.tableEngine = TableEngine.MyISAM;
            TableIndexInfo index = new TableIndexInfo();
            index.IndexName = "NameCode";
            index.DbIndexType = IndexType.UNIQUE;
            IndexFieldInfo first = new IndexFieldInfo();
            first.FieldName = "Name";
            first.indexLength = 4;
            first.Order = IndexOrder.DESC;
            IndexFieldInfo second = new IndexFieldInfo();
            second.FieldName = "Code";
            index.IndexFields = new List<IndexFieldInfo> { first, second };
            table.IndexInfo.Add(index);

            Assert.StartsWith("OK", Helper.CreateTable(table));

            DataRowCollection columns = Rows("SELECT COLUMN_NAME, COLUMN_TYPE, IS_NULLABLE, COLUMN_DEFAULT, COLUMN_COMMENT, COLUMN_KEY, EXTRA FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = 'dbc_test' AND TABLE_NAME = 't1' ORDER BY ORDINAL_POSITION");
            Assert.Equal(6, columns.Count);
            // With IsPrimaryKeyUse left at its default, CreateTable prepends an auto-increment int
            // primary key Me_ID with a fixed comment, so five fields give six columns.
            Assert.Equal(new object[] { "Me_ID", "int(11)", "NO", null, "主键字段，自增长", "PRI", "auto_increment" }, Clean(columns[0]));
            // The server reports the default as a quoted literal, so 'it''s' shows the inner quote
            // was doubled; Name is MUL as the leading column of the multi-column index.
            Assert.Equal(new object[] { "Name", "varchar(20)", "YES", "'it''s'", "名字 'quoted'", "MUL", "" }, Clean(columns[1]));
            // Code has no default, and its key is empty because it is not the index's first
            // column.
            Assert.Equal(new object[] { "Code", "char(3)", "NO", null, "", "", "" }, Clean(columns[2]));
            // The quote in b'c comes back doubled inside the ENUM list.
            Assert.Equal("enum('a','b''c')", columns[3]["COLUMN_TYPE"]);
            Assert.Equal("set('x','y')", columns[4]["COLUMN_TYPE"]);
            Assert.Equal("tinyint(4)", columns[5]["COLUMN_TYPE"]);

            DataRowCollection indexColumns = Rows("SELECT COLUMN_NAME, NON_UNIQUE, SUB_PART, COLLATION FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = 'dbc_test' AND TABLE_NAME = 't1' AND INDEX_NAME = 'NameCode' ORDER BY SEQ_IN_INDEX");
            // NON_UNIQUE 0 on both rows shows the index is unique; SUB_PART 4 and COLLATION D come
            // from indexLength and DESC, while Code has no prefix and ascending order A.
            Assert.Equal(new object[] { "Name", 0L, 4L, "D" }, Clean(indexColumns[0]));
            Assert.Equal(new object[] { "Code", 0L, null, "A" }, Clean(indexColumns[1]));

            Assert.Equal("MyISAM", Rows("SELECT ENGINE FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'dbc_test' AND TABLE_NAME = 't1'")[0][0]);
        }

        [Fact]
        public void CreateTable_WithoutKeyAndWithDefaultEngine_WritesNeither()
        {
            Helper.CreateDatabase("dbc_test", DatabaseCollation.SERVER_DEFAULT);
            NewTableInfo table = Table("t2", Field("Col1", DBDataType.INT));
            // Without the key no Me_ID column is added, and TableEngine.Default leaves the engine
            // to default_storage_engine.
            table.IsPrimaryKeyUse = false;
            table.tableEngine = TableEngine.Default;

            Assert.StartsWith("OK", Helper.CreateTable(table));

            DataRowCollection columns = Rows("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = 'dbc_test' AND TABLE_NAME = 't2'");
            Assert.Single(columns);
            Assert.Equal("Col1", columns[0][0]);
            Assert.Equal(Rows("SELECT @@default_storage_engine")[0][0], Rows("SELECT ENGINE FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'dbc_test' AND TABLE_NAME = 't2'")[0][0]);
        }

        [Fact]
        public void CreateTable_GivesNOKAndNoTable_ForMissingDatabaseExistingTableOrEmptyFieldName()
        {
            // dbc_test does not exist yet, so this call must fail.
            Assert.StartsWith("NOK", Helper.CreateTable(Table("t3", Field("Col1", DBDataType.INT))));

            Helper.CreateDatabase("dbc_test", DatabaseCollation.SERVER_DEFAULT);
            // One empty field name makes the whole statement fail, and no partial table is left
            // behind.
            Assert.StartsWith("NOK", Helper.CreateTable(Table("t3", Field("Col1", DBDataType.INT), Field("", DBDataType.INT))));
            Assert.Equal(0, Rows("SHOW TABLES FROM `dbc_test`").Count);

            Assert.StartsWith("OK", Helper.CreateTable(Table("t3", Field("Col1", DBDataType.INT))));
            // T3 differs from t3 only in case and is refused, so one table remains.
            Assert.StartsWith("NOK", Helper.CreateTable(Table("T3", Field("Col2", DBDataType.INT))));
            Assert.Equal(1, Rows("SHOW TABLES FROM `dbc_test`").Count);
        }

        /// <summary>
        /// Makes DataRow values comparable with plain arrays: DBNull becomes null and each
        /// non-string becomes Int64, so a SUB_PART of 4 returned as any integer type equals 4L.
        /// </summary>
        private static object[] Clean(DataRow row)
        {
            object[] values = row.ItemArray;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is System.DBNull)
                {
                    values[i] = null;
                }
                else if (!(values[i] is string))
                {
                    values[i] = System.Convert.ToInt64(values[i]);
                }
            }
            return values;
        }

        #endregion

        #region DeleteTable

        [Fact]
        public void DeleteTable_DropsIt_AndGivesNOKForMissingDatabaseOrTable()
        {
            // Before the database exists, deleting a table reports NOK.
            Assert.StartsWith("NOK", Helper.DeleteTable("dbc_test", "t4"));

            Helper.CreateDatabase("dbc_test", DatabaseCollation.SERVER_DEFAULT);
            Helper.CreateTable(Table("t4", Field("Col1", DBDataType.INT)));

            Assert.StartsWith("OK", Helper.DeleteTable("dbc_test", "t4"));
            Assert.Equal(0, Rows("SHOW TABLES FROM `dbc_test`").Count);

            // Dropping the now-missing table in an existing database is NOK as well.
            Assert.StartsWith("NOK", Helper.DeleteTable("dbc_test", "t4"));
        }

        #endregion

        #region GetDataSet and GetExcute

        [Fact]
        public void GetDataSet_ReturnsRowsUnderTheTableName_OrNullOnFailure()
        {
            DataSet ds = Helper.GetDataSet("SELECT 1 AS a UNION SELECT 2", "Numbers");
            Assert.Equal(2, ds.Tables["Numbers"].Rows.Count);
            // The row's integer type depends on the provider, so it is converted before comparing.
            Assert.Equal(2L, System.Convert.ToInt64(ds.Tables["Numbers"].Rows[1]["a"]));

            Assert.Null(Helper.GetDataSet("SELECT * FROM dbc_test.missing", "Numbers"));

            // Common.Password is process-wide; the Server constructor resets it to empty before
            // the next test.
            Common.Password = "wrong";
            Assert.Null(Helper.GetDataSet("SELECT 1", "Numbers"));
        }

        [Fact]
        public void GetExcute_ReturnsAffectedRows_OrNegativeOnFailure()
        {
            Helper.CreateDatabase("dbc_test", DatabaseCollation.SERVER_DEFAULT);
            Helper.CreateTable(Table("t5", Field("Col1", DBDataType.INT)));

            Assert.Equal(3, Helper.GetExcute("INSERT INTO dbc_test.t5 (Col1) VALUES (1), (2), (3)"));
            // Of the values 1, 2 and 3, only 2 and 3 match Col1 > 1.
            Assert.Equal(2, Helper.GetExcute("DELETE FROM dbc_test.t5 WHERE Col1 > 1"));
            Assert.True(Helper.GetExcute("INSERT INTO dbc_test.missing (Col1) VALUES (1)") < 0);
        }

        #endregion
    }
}
