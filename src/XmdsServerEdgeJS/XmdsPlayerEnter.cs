/*
 * Adds no members; it only gives PlayerEnterRoomS2R a name in this namespace.
 */
namespace XmdsServerEdgeJS
{
    public class XmdsPlayerEnter: XmdsServerNode.Node.PlayerEnterRoomS2R
    {
    }
}
