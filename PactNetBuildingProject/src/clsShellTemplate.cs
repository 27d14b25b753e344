/*
 * Holds a named template with a percentage, a list of formula variables and an occupancy model,
 * and tracks edits through a public IsDirty flag. Only the name and percentage go to and from XML;
 * Entries and OccupancyModel stay in memory.
 */
using System.Collections.Generic;
using PactNet.Fragilities;
using DalvoVel;
using System.Xml.Linq;

namespace PactNet.BuildingProject
{
    public class clsShellTemplate
    {
        /// <summary>
        /// Set only through MarkDirty; nothing in this class resets it to false.
        /// </summary>
        public bool IsDirty;		
		
        private List<clsFormulaVariable> _entries;
		private string _templateName;
		private double _templatePercentage;
		private clsPopulationModel _occupancyModel;		

		/// <summary>
		/// Marks dirty on every assignment, including the same value, whereas TemplatePercentage
		/// and TemplateName do so only on a change.
		/// </summary>
		public clsPopulationModel OccupancyModel
        {
            get { return _occupancyModel; }
            set { _occupancyModel = value; MarkDirty(); }
        }

        public double TemplatePercentage
        {
            get { return _templatePercentage; }
            set
            {
                if (value != _templatePercentage)
                {
                    _templatePercentage = value;
                    MarkDirty();
                }
            }
        }
		public string TemplateName
		{
			get{return _templateName;}
            set
            {
                if (value != _templateName)
                {                    
                    _templateName = value;
                    MarkDirty();
                }
            }
		}
		public List<clsFormulaVariable> Entries
		{
			get{return _entries;}
            set
            {
                _entries = value;
                MarkDirty();
            }
		}

		public void MarkDirty()
		{
			this.IsDirty = true;
		}


		/// <summary>
		/// Uses the setters, so loading a name or percentage that differs from the current one sets
		/// IsDirty. Missing elements fall back to an empty name and 0.
		/// </summary>
		public void InputXML(XElement FloorNode)
		{
            this.TemplateName = SSXML.ReadXML(FloorNode, "TemplateName", "");
            this.TemplatePercentage = ((double)SSXML.ReadXML(FloorNode, "TemplatePercentage", 0.0));	
        }
		public XElement OutputXML()
		{
			XElement xmlOut = new XElement("ShellAndCoreTemplate");

            xmlOut.Add(
                new XElement("TemplateName", TemplateName),
                new XElement("TemplatePercentage", TemplatePercentage));
			return xmlOut;
		}
    }
}
