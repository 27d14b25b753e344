using System;
using System.Reflection;
using DalvoVel;

namespace BusinessRules
{
    /// <summary>
    /// Marks a child record property that its parent's IsDirty, IsValid, MarkClean and MarkOld must not walk.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcludedBusinessClassAttribute : Attribute
    {
    }

    /// <summary>
    /// A check on one property of a business record; Description is the message shown when it fails.
    /// </summary>
    [Serializable]
    public abstract class Rule
    {
        private string _propertyName;
        private string _description;

        protected Rule(string PropertyName, string Description)
        {
            _propertyName = PropertyName;
            _description = Description;
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        public string Description
        {
            get { return _description; }
            protected set { _description = value; }
        }

        public abstract bool ValidateRule(object domainObject);

        /// <summary>
        /// Reads the rule's property from the record as a number (a measurement gives its value) and tests it.
        /// A rule named after a property the record does not have (an old rule) never fails.
        /// </summary>
        protected bool TestPropertyValue(object domainObject, Func<double, bool> Test)
        {
            PropertyInfo Property = domainObject.GetType().GetProperty(_propertyName);
            if (Property == null) return true;
            object value = Property.GetValue(domainObject, null);
            return Test(value is SSLocalization.Measurement ? ((SSLocalization.Measurement)value).Value : Convert.ToDouble(value));
        }
    }

    /// <summary>
    /// Passes when its test returns true.
    /// </summary>
    [Serializable]
    public class SimpleRule : Rule
    {
        private Func<bool> _test;

        public SimpleRule(string PropertyName, string Description, Func<bool> Test)
            : base(PropertyName, Description)
        {
            _test = Test;
        }

        public override bool ValidateRule(object domainObject)
        {
            return _test();
        }
    }

    [Serializable]
    public class MustBeGreaterThanRule : Rule
    {
        private double _limit;

        public MustBeGreaterThanRule(string PropertyName, double Limit)
            : base(PropertyName, PropertyName + " must be greater than " + Limit + ".")
        {
            _limit = Limit;
        }

        public override bool ValidateRule(object domainObject)
        {
            return TestPropertyValue(domainObject, value => value > _limit);
        }
    }

    [Serializable]
    public class MustBeGreaterThanOrEqualRule : Rule
    {
        private double _limit;

        public MustBeGreaterThanOrEqualRule(string PropertyName, double Limit)
            : base(PropertyName, PropertyName + " must be greater than or equal to " + Limit + ".")
        {
            _limit = Limit;
        }

        public override bool ValidateRule(object domainObject)
        {
            return TestPropertyValue(domainObject, value => value >= _limit);
        }
    }

    [Serializable]
    public class MustBeBetweenInclusiveRule : Rule
    {
        private double _low;
        private double _high;

        public MustBeBetweenInclusiveRule(string PropertyName, double Low, double High)
            : base(PropertyName, PropertyName + " must be between " + Low + " and " + High + ".")
        {
            _low = Low;
            _high = High;
        }

        public override bool ValidateRule(object domainObject)
        {
            return TestPropertyValue(domainObject, value => value >= _low && value <= _high);
        }
    }
}
