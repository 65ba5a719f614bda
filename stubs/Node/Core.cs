// Stand-in for the node host: the parameter and operation log types, and the operation log writer.
using DataFlow.Component.Interface;
using System;

namespace Node.Core
{
    public class ActionParameter : IActionParameter
    {
        public string ParameterName { get; set; }

        public object ParameterValue { get; set; }
    }

    public class OperationLog : IActionOperationLog
    {
        public string OperationLogID { get; set; }

        public string OperationName { get; set; }
    }
}

namespace Node.Core.API
{
    public class Logging
    {
        public void UpdateOperationLog(int operationLogID, string status, string message, string operationName, bool notify)
        {
            Console.Error.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", operationLogID, status, message, operationName, notify);
        }
    }
}
