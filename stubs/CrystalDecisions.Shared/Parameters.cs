// Stand-in for SAP Crystal Reports' CrystalDecisions.Shared: the parameter types the program hands
// to and reads from the report engine stand-in (CrystalDecisions.CrystalReports.Engine).
namespace CrystalDecisions.Shared
{
    using System.Collections;
    using System.Collections.Generic;

    public enum DiscreteOrRangeKind
    {
        DiscreteValue,
        RangeValue,
        DiscreteAndRangeValue
    }

    public enum FieldValueType
    {
        NumberField,
        CurrencyField,
        BooleanField,
        DateField,
        TimeField,
        DateTimeField,
        StringField
    }

    public class ParameterField
    {
    }

    public abstract class ParameterValue
    {
        public DiscreteOrRangeKind Kind { get; protected set; }
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public ParameterDiscreteValue()
        {
            Kind = DiscreteOrRangeKind.DiscreteValue;
        }

        public object Value { get; set; }
    }

    public class ParameterRangeValue : ParameterValue
    {
        public ParameterRangeValue()
        {
            Kind = DiscreteOrRangeKind.RangeValue;
        }

        public object StartValue { get; set; }

        public object EndValue { get; set; }
    }

    /// <summary>
    /// Only Add and enumeration exist here, while the Crystal Reports ParameterValues collection
    /// also has Count, an indexer and Clear.
    /// </summary>
    public class ParameterValues : IEnumerable
    {
        private List<ParameterValue> values = new List<ParameterValue>();

        public void Add(ParameterValue value)
        {
            values.Add(value);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}
