/*
 * Runs the GetAirVisionData component once, turning each name=value argument into an input
 * parameter and printing the returned parameter's name and value.
 */
using DataFlow.Component.Interface;
using Node.AirVision;
using Node.Core;
using System;
using System.Collections.Generic;

namespace Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            List<IActionParameter> input = new List<IActionParameter>();
            foreach (string arg in args)
            {
                // Splits at the first '=', so A=b=c gives name A and value b=c; every argument
                // needs an '='.
                int split = arg.IndexOf('=');
                input.Add(new ActionParameter { ParameterName = arg.Substring(0, split), ParameterValue = arg.Substring(split + 1) });
            }
            IActionComponent component = new GetAirVisionData();
            IActionParameter output = component.Execute(input, new OperationLog { OperationLogID = "1" });
            Console.WriteLine(output.ParameterName);
            Console.WriteLine(output.ParameterValue);
        }
    }
}
