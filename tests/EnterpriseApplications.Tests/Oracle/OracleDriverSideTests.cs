using oracle.jdbc.pool;
using oracle.jdbc.xa;
using Xunit;

namespace EnterpriseApplications.Tests.Oracle
{
    // The driver's jobs that need no Oracle server: a data source stored in a directory and read
    // back, and the XA multi-phase arguments sent between sites.
    public class OracleDriverSideTests
    {
        [Fact]
        public void ConnectionCacheComesBackFromItsDirectoryReference()
        {
            var cache = new OracleConnectionCacheImpl();
            cache.setURL("jdbc:oracle:thin:@127.0.0.1:1521:orcl");
            cache.setUser("scott");
            cache.setMaxLimit(7);

            var back = (OracleConnectionCacheImpl) new OracleDataSourceFactory().getObjectInstance(cache.getReference(), null, null, null);

            Assert.Equal("jdbc:oracle:thin:@127.0.0.1:1521:orcl", back.getURL());
            Assert.Equal("scott", back.getUser());
            Assert.Equal(7, back.getMaxLimit());
        }

        [Fact]
        public void MultiPhaseArgumentsSurviveTheirByteForm()
        {
            var xids = new java.util.Vector();
            foreach (var bqual in new[] { new byte[] { 4, 5 }, new byte[] { 6 } })
            {
                xids.addElement(new java.lang.Integer(7));
                xids.addElement(new byte[] { 1, 2, 3 });
                xids.addElement(bqual);
            }
            var links = new java.util.Vector();
            links.addElement("LINK1");
            links.addElement("LINK2");

            var back = new OracleMultiPhaseArgs(new OracleMultiPhaseArgs(1, 2, xids, links).toByteArray());

            Assert.Equal(1, back.getAction());
            Assert.Equal(2, back.getnsite());
            Assert.Equal("LINK2", (string) back.getdbLinks().elementAt(1));
            Assert.Equal(new byte[] { 6 }, (byte[]) back.getXids().elementAt(5));
        }
    }
}
