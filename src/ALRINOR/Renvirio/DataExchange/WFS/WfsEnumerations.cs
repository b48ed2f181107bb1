/*
 * Holds the parts of an attribute filter: a unit pairing a field name, an optional comparison
 * operator and a value, plus enumerations of comparison operators and of And/Or conjunctions.
 */
namespace ALRINOR.Renvirio.DataExchange.WFS
      {
      public class WfsAttributeFilterUnit
            {
            public string FieldName;
            /// <summary>
            /// Nullable, so a unit can exist with no operator chosen, and any code reading it has
            /// to handle null.
            /// </summary>
            public WfsComparisonOperator? Operator;
            public string Value;
            }

      public enum WfsComparisonOperator
            {
            PropertyIsEqualTo,
            PropertyIsNotEqualTo,
            PropertyIsLessThan,
            PropertyIsGreaterThan,
            PropertyIsLessThanOrEqualTo,
            PropertyIsGreaterThanOrEqualTo,
            PropertyIsNull,
            PropertyIsNotNull,
            PropertyIsLike,
            PropertyIsNotLike
            }

      public enum WfsConjunctionOperator
            {
            And,
            Or
            }
      }
