/*
 * Checks that Common.test creates TestTable in the TestServer database, which the Server base
 * drops before and after the test.
 */
using DatabaseClient;
using Xunit;

namespace DatabaseClient.Tests
{
    public class CommonTests : Server
    {
        public CommonTests() : base("TestServer")
        {
        }

        [Fact]
        public void Test_CreatesTestServerAndTestTable()
        {
            Common.DbType = "unused";

            new Common().test();

            Assert.Equal("TestTable", Rows("SHOW TABLES FROM `TestServer`")[0][0]);
        }
    }
}
