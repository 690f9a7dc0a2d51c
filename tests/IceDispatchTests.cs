/*
 * Covers servant dispatch through Host.Invoke. A known operation returns its reply, and a servant
 * error comes back on Incoming.Exception with its instance id. An unknown operation name yields
 * Ice.OperationNotExistException.
 */
using XmdsServerEdgeJS.Zone;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class IceDispatchTests : Host
    {
        [Fact]
        public void RequestInReplyOut()
        {
            Assert.Equal("{\"data_list\":[]}", CallString("getAllPlayerUUID"));
        }

        [Fact]
        public void ServantErrorComesBackAsTheException()
        {
            var ex = Assert.IsType<InstanceNotExistException>(Invoke("getZoneStaticData", "nowhere").Exception);
            Assert.Equal("nowhere", ex.InstanceId);
        }

        [Fact]
        public void UnknownOperationIsOperationNotExist()
        {
            Assert.IsType<Ice.OperationNotExistException>(Invoke("noSuchOperation").Exception);
        }
    }
}
