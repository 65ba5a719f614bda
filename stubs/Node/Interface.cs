// Stand-in for the node host: the component interfaces that the node hands to its plug-ins.
using System.Collections.Generic;

namespace DataFlow.Component.Interface
{
    public interface IActionComponent
    {
        string AliasName { get; set; }

        IActionParameter Execute(List<IActionParameter> input, IActionOperationLog operationLog);
    }

    public interface IActionParameter
    {
        string ParameterName { get; }

        object ParameterValue { get; }
    }

    public interface IActionOperationLog
    {
        string OperationLogID { get; }

        string OperationName { get; }
    }
}
