using System;
using PactNet.Fragilities;
using DalvoVel;
using static DalvoVel.SSLocalization;

using System.Xml.Linq;


namespace PactNet.BuildingProject
{
    [Serializable()]
    public class clsEDPArray :  BusinessBase.clsBusinessBase<clsEDPArray>
    {


        #region Private Variables

        private int _numEntries;
        private int _numEQs;
        private double[,] _mainArray;
        private clsEDPType _EDPType;

        private string _eDPGroupName;
        private double _dispersionValue;

        #endregion

        #region Contructor

        public clsEDPArray() : base() {}

        #endregion

        #region Properties

        public double DispersionValue
        {
            get { return _dispersionValue; }
            set
            {
                if (_dispersionValue != value)
                {
                    if (value < 0 )
                    {
                        throw new ArgumentException("EDP Betas must not be less than 0");
                    }
                    _dispersionValue = value;

                    MarkDirty(SymbolExtensions.GetPropertySymbol(this, o => o.DispersionValue));
                }
            }
        }

        public clsEDPType EDPType
        {
            get { return _EDPType; }
            set
            {
                _EDPType = value;
                MarkDirty();
            }
        }


        public int NumEntries
        {
            get { return _numEntries; }
            set
            {
                if (value != _numEntries)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("Num Entries must not be less than 0");
                    }

                    _numEntries = value;
                    ReSizeArrays();
                    MarkDirty();
                }
            }

        }


        public int NumEQs
        {
            get { return _numEQs; }
            set
            {
                if (value != _numEQs)
                {
                    if (value < 0)
                    {
                        throw new ArgumentException("Number of Earthquakes must not be less than 0");
                    }
                    _numEQs = value;
                    ReSizeArrays();
                    MarkDirty();
                }
            }

        }

        /// <summary>
        /// Gets or sets the name of the EDP group. If a name has not been assigned, returns 
        /// the name of the EDP type.
        /// </summary>
        /// <value>The name of the EDP group.</value>
        public string EDPGroupName
        {
            get
            {
                if (string.IsNullOrEmpty(_eDPGroupName))
                {
                    return _EDPType.TypeName;
                }
                else
                {
                    return _eDPGroupName;
                }
            }
            set
            {
                if (_eDPGroupName != value)
                {
                    _eDPGroupName = value;
                }
            }
        }
        
        private double[,] MainArray
        {
            get { return _mainArray; }
            set
            {
                _mainArray = value;
                MarkDirty();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Resizes the arrays
        /// </summary>
        /// <remarks>
        /// Values that fit in the new size are kept
        /// </remarks>
        private void ReSizeArrays()
        {
            //2DARRAYS
            if (NumEQs > 0 & NumEntries > 0)
            {
                _mainArray = Resize2DArray(_mainArray, NumEQs, NumEntries, 0.0);
            }
        }

        private double[,] Resize2DArray(double[,] OldArray, double NewDim1, double NewDim2, double InitialValue)
        {
            double Dim1 = 0.0;
            double Dim2 = 0.0;

            double[,] TempArray = null;
            int m = 0;
            int n = 0;

            TempArray = new double[(int)NewDim1, (int)NewDim2];

            if (OldArray == null)
            {
                for (m = 0; m <= NewDim1 - 1; m++)
                {
                    for (n = 0; n <= NewDim2 - 1; n++)
                    {
                        TempArray[m, n] = InitialValue;
                    }
                }

                return TempArray;
            }

            Dim1 = OldArray.GetUpperBound(0) + 1;
            Dim2 = OldArray.GetUpperBound(1) + 1;

            //These should be the same. 
            //but just go with it.
            for (m = 0; m <= NewDim1 - 1; m++)
            {
                for (n = 0; n <= NewDim2 - 1; n++)
                {
                    if (m < Dim1 & n < Dim2)
                    {
                        TempArray[m, n] = OldArray[m, n];
                    }
                    else
                    {
                        TempArray[m, n] = InitialValue;
                    }
                }
            }

            return TempArray;
        }

        public Measurement GetValue(int EQNum, int LevelNum)
        {
            if (EQNum >= NumEQs | EQNum < 0)
            {
                throw new System.ArgumentException("Earthquake Number is not valid");
            }

            if (LevelNum >= NumEntries | LevelNum < 0)
            {
                throw new System.ArgumentException("Entry (Level) Number is not valid");
                //We allow for one more height (base)
            }

            return new Measurement(_mainArray[EQNum, LevelNum], _EDPType.DefaultUnits);
        }

        /// <summary>
        /// Gets an EDP Value within a floor..
        /// </summary>
        /// <param name="EQNum">The Earthquake number (starts at 1)</param>
        /// <param name="LevelNum">The level Number (starts at 1)</param>
        /// <param name="UnitType">The unit to return the value in</param>
        /// <returns></returns>
        public double GetValue(int EQNum, int LevelNum, Unit UnitType)
        {
            if (EQNum >= NumEQs | EQNum < 0)
            {
                throw new System.ArgumentException("Earthquake Number is not valid");
            }

            if (LevelNum >= NumEntries | LevelNum < 0)
            {
                throw new System.ArgumentException("Entry (Level) Number is not valid");
                //We allow for one more height (base)
            }

            if (_EDPType.DefaultUnits.MeasurementType == UnitType.MeasurementType)
            {
                return DalvoVel.SSLocalization.QuickConvert(_EDPType.DefaultUnits, UnitType, _mainArray[EQNum, LevelNum]);
            }

            throw new Exception("Unit types don't match");
        }

        /// <summary>
        /// Sets an EDP Value within a floor..
        /// </summary>
        /// <param name="EQNum">The Earthquake number (starts at 1)</param>
        /// <param name="LevelNum">The level Number (starts at 1)</param>
        /// <param name="Value">The value</param>
        /// <param name="UnitType">The unit to return the value in</param>
        /// <remarks>Note that if the value is different it sets to dirty
        /// If the value is the same (due to round off error for example)
        /// then it does not set to dirty.</remarks>
        public void SetValue(int EQNum, int LevelNum, double Value, DalvoVel.SSLocalization.Unit UnitType)
        {
            double TempValue = 0.0;

            if (EQNum >= NumEQs | EQNum < 0)
            {
                throw new System.ArgumentException("Earthquake Number is not valid");
            }

            if (LevelNum >= NumEntries | LevelNum < 0)
            {
                throw new System.ArgumentException("Entry (Level) Number is not valid");
                //We allow for one more height (base)
            }

            if (Value < 0)
            {
                throw new ArgumentException("EDP Value must not be less than 0");
            }

            if (_EDPType.DefaultUnits.MeasurementType == UnitType.MeasurementType)
            {
                TempValue = DalvoVel.SSLocalization.QuickConvert(UnitType, _EDPType.DefaultUnits, Value);
            }
            else
            {
                throw new System.Exception("Unit types don't match");
            }


            if (_mainArray[EQNum, LevelNum] != TempValue)
            {
                _mainArray[EQNum, LevelNum] = TempValue;
                MarkDirty();
            }
        }



        public void ReadMainArrayCSVString(string CSVString)
        {

            if (CSVString == "")
            {
                return;
            }
            _mainArray = ReadCSVString(CSVString);
            _numEntries = _mainArray.GetUpperBound(1)+1;
            _numEQs = _mainArray.GetUpperBound(0) +1;
            MarkDirty();
        }


        public double[,] ReadCSVString(string CSVString)
        {
            if (CSVString == null || String.IsNullOrEmpty(CSVString))
            {
                return null;
            }


            return DalvoVel.SSArrayConversion.String2DToArray(CSVString);
        }

        #endregion

        #region ReadWriteXML
       

        public override void InputXML(XElement EDPArrayNode)
        {
            string EDPTypeName = null;

            NumEQs = DalvoVel.SSXML.ReadXML(EDPArrayNode, "NumEQs", 0);
            NumEntries = DalvoVel.SSXML.ReadXML(EDPArrayNode, "NumEntries", 0);
            DispersionValue = (double)DalvoVel.SSXML.ReadXML(EDPArrayNode, "DispersionValue", (double)0.0);

            //Get the EDP Type and find the corresponding class for this edp type
            

            EDPTypeName = DalvoVel.SSXML.ReadXML(EDPArrayNode, "EDPTypeName", "Unknown");

            _eDPGroupName = DalvoVel.SSXML.ReadXML(EDPArrayNode, "EDPGroupName", "");

            //Handle legacy names and naming syncs
            if (EDPTypeName == "Drift Ratio")
                EDPTypeName = "Story Drift Ratio";

            EDPType = clsEDPType.GetEDPTypeByName(EDPTypeName);

            //Handle legacy names and naming syncs
            if (_eDPGroupName == "Drift Ratio")
                _eDPGroupName = "Story Drift Ratio";

            //Get the array
            ReadMainArrayCSVString(DalvoVel.SSXML.ReadXML(EDPArrayNode, "ArrayValues", ""));
        }

        public override XElement OutputXML()
        {
            //NumEQs
            //NumEntries
            //EDPTypeName
            //DispersionValue

            string EDPTypeName = null;

            if (_EDPType != null)
            {
                EDPTypeName = _EDPType.TypeName;
            }
            else
            {
                EDPTypeName = null;
            }

            XElement Output = new XElement("EDPArray", new object[] { 
                
                        new XElement("NumEQs", NumEQs),
                        new XElement("NumEntries", NumEntries),
                        new XElement("EDPTypeName",EDPTypeName),
                        new XElement("DispersionValue", _dispersionValue),
                        new XElement("EDPGroupName", EDPGroupName),
                        new XElement("ArrayValues", DalvoVel.SSArrayConversion.Array2DToString(_mainArray, 0))
		        });

            return Output;
        }


        #endregion


    }
}
