// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: the parameter fields
// read from the plain-text .rpt, of the main report and of its subreports.
namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// ParameterFields is the only member of this stub's DataDefinition. The Crystal Reports class
    /// also offers formula fields, groups and a record selection formula.
    /// </summary>
    public class DataDefinition
    {
        internal DataDefinition()
        {
            ParameterFields = new ParameterFieldDefinitions();
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    public class ParameterFieldDefinitions : IEnumerable
    {
        private List<ParameterFieldDefinition> parameters = new List<ParameterFieldDefinition>();

        internal ParameterFieldDefinitions()
        {
        }

        internal void Add(ParameterFieldDefinition parameter)
        {
            parameters.Add(parameter);
        }

        public IEnumerator GetEnumerator()
        {
            return parameters.GetEnumerator();
        }
    }

    public class ParameterFieldDefinition
    {
        internal ParameterFieldDefinition(string name, string reportName, DiscreteOrRangeKind discreteOrRangeKind, FieldValueType valueType, ParameterValues defaultValues)
        {
            Name = name;
            ReportName = reportName;
            DiscreteOrRangeKind = discreteOrRangeKind;
            ValueType = valueType;
            DefaultValues = defaultValues;
        }

        public string Name { get; private set; }

        /// <summary>
        /// "" for a main-report parameter, else the subreport's name.
        /// </summary>
        public string ReportName { get; private set; }

        public DiscreteOrRangeKind DiscreteOrRangeKind { get; private set; }

        public FieldValueType ValueType { get; private set; }

        public ParameterValues DefaultValues { get; private set; }
    }
}
