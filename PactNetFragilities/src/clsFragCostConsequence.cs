/*
 * Cost consequence: a clsFragStandardConsequence whose constructor sets _consequenceName to
 * "CostConsequence".
 */
using System;


namespace PactNet.Fragilities
{
    [Serializable()]
    public class clsFragCostConsequence : clsFragStandardConsequence
    {
        //constructors
        public  clsFragCostConsequence():base()
        {
            base._consequenceName = "CostConsequence";
        }
    }

}
