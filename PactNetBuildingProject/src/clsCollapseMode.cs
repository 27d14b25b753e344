using System;
using BusinessBase;
using System.Xml.Linq;

namespace PactNet.BuildingProject
{
    [System.Serializable]
    public class clsCollapseMode : clsBusinessBase<clsCollapseMode>
    {
        #region Properties
        private int _numFloors;
        /// <summary>
        /// Gets/sets the number of floors
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int NumFloors
        {
            get { return _numFloors; }
            set {
                if (NumFloors != value) {
                    _numFloors = value;
                    Array.Resize(ref _floorPercentages, value + 1);
                    Array.Resize(ref _floorDeathRates, value + 1);
                    Array.Resize(ref _floorInjuryRates, value + 1);
                    Array.Resize(ref _floorDeathRateBetas, value + 1);
                    Array.Resize(ref _floorInjuryRateBetas, value + 1);
                    MarkDirty();
                }
            }
        }


        private double _probability;
        /// <summary>
        /// Gets/Sets the probability of this mode
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public double Probability
        {
            get { return _probability; }
            set {
                if (this.Probability != value) {
                    if ((value <= 0) | (value > 1)) {
                        throw new System.ArgumentException("Probability must be between 0 and 1");
                    }
                    _probability = value;
                    MarkDirty();
                }
            }
        }

        private double[] _floorPercentages;
        /// <summary>
        /// Gets/Sets the percentage of total deaths on a floor
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double[] FloorPercentages
        {
            get { return _floorPercentages; }
            set {
                _floorPercentages = value;
                MarkDirty();
            }
        }

        private double[] _floorDeathRates;
        /// <summary>
        /// Gets/sets the death rate on a floor
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double[] FloorDeathRates
        {
            get { return _floorDeathRates; }
            set {
                _floorDeathRates = value;
                MarkDirty();
            }
        }

        private double[] _floorInjuryRates;
        /// <summary>
        /// Gets/Sets the injury rate on a floor
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double[] FloorInjuryRates
        {
            get { return _floorInjuryRates; }
            set {
                _floorInjuryRates = value;
                MarkDirty();
            }
        }

        private double[] _floorDeathRateBetas;
        /// <summary>
        /// Gets sets the death rate betas
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double[] FloorDeathRateBetas
        {
            get { return _floorDeathRateBetas; }
            set {
                _floorDeathRateBetas = value;
                MarkDirty();
            }
        }

        private double[] _floorInjuryRateBetas;
        /// <summary>
        /// Gets/Sets the injury rate beta values
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        protected double[] FloorInjuryRateBetas
        {
            get { return _floorInjuryRateBetas; }
            set {
                _floorInjuryRateBetas = value;
                MarkDirty();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets a specific floorpercentage
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public double GetFloorPercentage(int FloorNum)
        {
            return FloorPercentages[FloorNum];
        }

        /// <summary>
        /// Sets a floor percentage
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <param name="value"></param>
        /// <remarks></remarks>
        public void SetFloorPercentages(int FloorNum, double value)
        {

            if (FloorPercentages[FloorNum] != value) {
                if (value < 0 | (value > 1)) {
                    throw new System.ArgumentException("Floor Percentages must be between 0 and 1 (inclusive)");
                }
                FloorPercentages[FloorNum] = value;
                MarkDirty();
            }
        }

        public double GetFloorDeathRates(int FloorNum)
        {
            return FloorDeathRates[FloorNum];
        }

        /// <summary>
        /// Sets specific floor death rate
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <param name="value"></param>
        /// <remarks></remarks>
        public void SetFloorDeathRates(int FloorNum, double value)
        {
            if (FloorDeathRates[FloorNum] != value) {
                if (value < 0 | value > 1) {
                    throw new System.ArgumentException("Floor Death Rates must be between 0 and 1 (inclusive)");
                }

                FloorDeathRates[FloorNum] = value;
                MarkDirty();
            }
        }


        public double GetFloorDeathRateBeta(int FloorNum)
        {
            return FloorDeathRateBetas[FloorNum];
        }


        /// <summary>
        /// Sets beta values for the death rate
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <param name="value"></param>
        /// <remarks></remarks>
        public void SetFloorDeathRateBeta(int FloorNum, double value)
        {
            if (FloorDeathRateBetas[FloorNum] != value) {
                FloorDeathRateBetas[FloorNum] = value;
                MarkDirty();
            }
        }


        public double GetFloorInjuryRates(int FloorNum)
        {
            return FloorInjuryRates[FloorNum];
        }
        /// <summary>
        /// Sets the floor injury rates
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <param name="value"></param>
        /// <remarks></remarks>
        public void SetFloorInjuryRates(int FloorNum, double value)
        {

            if (FloorInjuryRates[FloorNum] != value) {
                if (value < 0 | value > 1) {
                    throw new System.ArgumentException("Floor Injury Rates must be between 0 and 1 (inclusive)");
                }

                FloorInjuryRates[FloorNum] = value;
                MarkDirty();
            }
        }

        public double GetFloorInjuryRateBeta(int FloorNum)
        {
            return FloorInjuryRateBetas[FloorNum];
        }

        /// <summary>
        /// Sets the beta values of the injury rate on a floor
        /// </summary>
        /// <param name="FloorNum"></param>
        /// <param name="value"></param>
        /// <remarks></remarks>
        public void SetFloorInjuryRateBeta(int FloorNum, double value)
        {
            if (FloorInjuryRateBetas[FloorNum] != value) {
                FloorInjuryRateBetas[FloorNum] = value;
                MarkDirty();
            }
        }

        /// <summary>
        /// Reads in a Collapse node and sets up the Collapse mode
        /// </summary>
        /// <param name="CollapseNode"></param>
        /// <remarks></remarks>
        public override void InputXML(XElement CollapseNode)
        {
            // Read the node in and set the fields
            string tempstr = "0";
            this.NumFloors = (int)DalvoVel.SSXML.ReadXML(CollapseNode, "NumFloors", 0, typeof(int));

            //creates default values for the percentages floor rates and betas
            for (int i = 1; i <= NumFloors; i++) {
                tempstr = tempstr + ",0";
            }

            this._probability = DalvoVel.SSXML.ReadXML(CollapseNode, "Probability", 0.0);
            this._floorPercentages = DalvoVel.SSArrayConversion.String1DToArray(DalvoVel.SSXML.ReadXML(CollapseNode, "FloorPercentages", tempstr));
            this._floorDeathRates = DalvoVel.SSArrayConversion.String1DToArray(DalvoVel.SSXML.ReadXML(CollapseNode, "FloorDeathRates", tempstr));
            this._floorInjuryRates = DalvoVel.SSArrayConversion.String1DToArray(DalvoVel.SSXML.ReadXML(CollapseNode, "FloorInjuryRates", tempstr));
            this._floorDeathRateBetas = DalvoVel.SSArrayConversion.String1DToArray(DalvoVel.SSXML.ReadXML(CollapseNode, "FloorDeathRateBetas", tempstr));
            this._floorInjuryRateBetas = DalvoVel.SSArrayConversion.String1DToArray(DalvoVel.SSXML.ReadXML(CollapseNode, "FloorInjuryRateBetas", tempstr));

        }

        /// <summary>
        /// Creates and output an XML node for the collapse node
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override XElement OutputXML()
        {
            XElement CollapseNode = new XElement("CollapseMode",
            new XElement("NumFloors", NumFloors),
            new XElement("Probability", Probability),
            new XElement("FloorPercentages", DalvoVel.SSArrayConversion.Array1DToString(_floorPercentages).Trim()),
            new XElement("FloorDeathRates", DalvoVel.SSArrayConversion.Array1DToString(_floorDeathRates).Trim()),
            new XElement("FloorInjuryRates", DalvoVel.SSArrayConversion.Array1DToString(_floorInjuryRates).Trim()),
            new XElement("FloorDeathRateBetas", DalvoVel.SSArrayConversion.Array1DToString(_floorDeathRateBetas).Trim()),
            new XElement("FloorInjuryRateBetas", DalvoVel.SSArrayConversion.Array1DToString(_floorInjuryRateBetas).Trim()));
            return CollapseNode;

        }
        #endregion
    }
}
