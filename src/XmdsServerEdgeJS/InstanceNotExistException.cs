/*
 * Exception for a missing instance. It keeps the instance id and a fixed Type string,
 * "InstanceNotExist", and passes no message to Exception.
 */
using System;

namespace XmdsServerEdgeJS
{
    public class InstanceNotExistException : Exception
    {
        private string instanceId;
        private string type;
        public string InstanceId { get { return instanceId; } }
        public string Type { get { return type; } }
        public InstanceNotExistException(string instanceId)
        {
            type = "InstanceNotExist";
            this.instanceId = instanceId;
        }
    }
}
