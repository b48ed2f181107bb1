using System.Collections.Generic;

namespace ALRINOR.Renvirio.SurveyEngines
{
    // The measurement, code and attribute that the code converters of CommonResources (piece 23) read.
    public class MeasurementResult
    {
        public Measurement Measurement { get; set; }
    }

    public class Measurement
    {
        // Display names of the measuring methods by their code.
        public IDictionary<int, string> MethodNames { get; } = new Dictionary<int, string>();

        public string GetMethodString(int method)
        {
            string name;
            return MethodNames.TryGetValue(method, out name) ? name : method.ToString();
        }
    }

    public class Code
    {
        public string Name { get; set; }

        public IList<CodeAttributeValue> Attributes { get; } = new List<CodeAttributeValue>();

        // The name of the code with the name of its attribute at the index.
        public string GetFullAttributeName(int index)
        {
            return index < Attributes.Count ? Name + "." + Attributes[index].Name : Name;
        }
    }

    public class CodeAttributeValue
    {
        public string Name { get; set; }

        public bool IsRequired { get; set; }
    }
}
