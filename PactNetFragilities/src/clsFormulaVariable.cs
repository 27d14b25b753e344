/*
 * Represents one token of a formula: a building variable, a numeric constant or one of four
 * arithmetic operators. ParseVar sorts a string into one of these kinds and throws when none fits.
 * EntryType decides which accessors may be used, and the BuildingVar and ConstantValue getters
 * throw for the other kinds. The class keeps its own dirty and new flags, and a fresh instance
 * starts as both.
 */
using System;

namespace PactNet.Fragilities
{
    public class clsFormulaVariable
    {
        public enum BuildingVars
        {
            Unknown,
            Perimeter,      //By Location, at or between levels
            Height,         //By Location, at or between levels
            Area,           //By Location, at or between levels (story area)
            AreaAbove,
            TotalFloorArea
        }

        public enum EntryTypes
        {
            Unknown,
            Constant,
            Op,
            BuildingVar
        }
        private bool _isDirty = true;
        private bool _isNew = true;
        /// <summary>
        /// True when the string matches one of the BuildingVars names, as decided by
        /// DoesStringBelong.
        /// </summary>
        public static bool IsBuildingVar(string TestString)
        {
            return DalvoVel.SSMisc.MiscEnum.DoesStringBelong(typeof(BuildingVars), TestString);
        }
        private EntryTypes _entryType;
        public EntryTypes EntryType
        {
            get
            {
                return _entryType;
            }
            set
            {
                if ((value != _entryType))
                {
                    _entryType = value;
                    MarkDirty();
                }
            }
        }
        private BuildingVars _buildingVar;
        public BuildingVars BuildingVar
        {
            get
            {
                // Reading is allowed only for building-variable entries, so check EntryType before
                // reading this property.
                if (EntryType == EntryTypes.BuildingVar)
                {
                    return _buildingVar;
                }
                else
                {
                    throw new FormatException("The type of formula entry is not a building variable");
                }
            }
            set
            {
                // The setter also switches EntryType, but only when the value changes. Assigning
                // Unknown on a fresh instance therefore leaves EntryType as Unknown.
                if ((value != _buildingVar))
                {
                    EntryType = EntryTypes.BuildingVar;
                    _buildingVar = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Holds the text of a constant or an operator; ParseVar does not set it for building
        /// variables.
        /// </summary>
        private string _variable;
        public string Variable
        {
            get
            {
                return _variable;
            }
            set
            {
                if ((value != _variable))
                {
                    _variable = value;
                    MarkDirty();
                }
            }
        }
        
        public double ConstantValue
        {
            get
            {
                if (EntryType != EntryTypes.Constant)
                {
                    throw new ArgumentException("Variable not a constant");
                }
                double val;
                // Parsed with TryParse under the current culture, the same culture that
                // value.ToString() in the setter uses. For example, 2.5 is stored and read back
                // consistently within one culture.
                if (Double.TryParse(_variable, out val))
                {
                    return val;
                }
                else
                {
                    throw new ArgumentException("Supposed constant " + _variable + " is not a valid number");
                }
            }
            set
            {
                if (this.EntryType != EntryTypes.Constant)
                {
                    throw new ArgumentException("Can not set: Variable not a constant");
                }
                this.Variable = value.ToString();
            }
        }

        public static clsFormulaVariable ParseVar(string varString)
        {
            clsFormulaVariable Var = null;
            Var = new clsFormulaVariable();
            // The order of tests matters: building-variable names are tried first, then numbers,
            // then the four operator symbols.
            if (IsBuildingVar(varString))
            {
                // EntryType is set first, so the getter's kind check is already satisfied by the
                // time BuildingVar is assigned.
                Var.EntryType = EntryTypes.BuildingVar;
                Var.BuildingVar = (BuildingVars)DalvoVel.SSMisc.MiscEnum.ReturnEnumValue(typeof(BuildingVars), varString);
            }
            else if (DalvoVel.SSMath.IsNumeric(varString))
            {
                Var.EntryType = EntryTypes.Constant;
                Var.Variable = varString;
            }
            else
            {
                switch (varString)
                {
                    case "+":
                        Var.EntryType = EntryTypes.Op;
                        Var.Variable = "+";
                        break;
                    case "-":
                        Var.EntryType = EntryTypes.Op;
                        Var.Variable = "-";
                        break;
                    case "*":
                        Var.EntryType = EntryTypes.Op;
                        Var.Variable = "*";
                        break;
                    case "/":
                        Var.EntryType = EntryTypes.Op;
                        Var.Variable = "/";
                        break;
                    default:
                        // Any other string, including an empty one, ends parsing with a general
                        // Exception.
                        throw new Exception("Could not parse " + varString + ".");
                }
            }
            return Var;
        }


        public bool IsNew
        {
            get
            {
                if (this._isNew)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                if (this._isDirty)
                {
                    return true;
                }
                return false;
            }
        }

        public void MarkClean()
        {
            this._isDirty = false;
        }

        public void MarkDirty()
        {
            this._isDirty = true;
        }

        /// <summary>
        /// The property name is ignored; any change just sets the one dirty flag.
        /// </summary>
        public void MarkDirty(string PropertyName)
        {
            this._isDirty = true;
        }

        public void MarkNew()
        {
            this._isNew = true;
        }

        public void MarkOld()
        {
            this._isNew = false;
        }

        public bool IsValid
        { 
            get
            {
                throw new NotImplementedException("Is Valid is not implemeted");
            }
        }
        public override string ToString()
        {
            // Each kind is printed with a trailing space, so joined tokens read like "Area * 2 ".
            // An Unknown entry prints as an empty string.
            string str = "";
            if (_entryType == EntryTypes.BuildingVar)
            {
                str = System.Enum.GetName(typeof(BuildingVars), BuildingVar) + " ";
            } 
            else if (_entryType == EntryTypes.Constant)
            {
                str = this._variable + " ";
            }
            else if (_entryType == EntryTypes.Op)
            {
                str = this._variable + " ";
            }
            return str; 
        }
    }

}
