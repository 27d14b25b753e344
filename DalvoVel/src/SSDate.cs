/*
 * Tests whether a value parses as a date and returns whichever of two values is later, as the
 * original object.
 */
using System;

namespace DalvoVel
{
    public static class SSDate
    {
        public static bool IsDate(object DateObject)
        {
            
            DateTime dateTime;
            return DateTime.TryParse(DateObject.ToString(), out dateTime);
        }

        /// <summary>
        /// A null or unparsable argument loses to the other one. If neither parses, the second is
        /// returned.
        /// </summary>
        public static object ReturnLaterDate(object DateObject1, object DateObject2)
        {
            if ((DateObject1 == null) || (!IsDate(DateObject1)))
                return DateObject2;
            if ((DateObject2 == null) || (!IsDate(DateObject2)))
                return DateObject1;
            if (DateTime.Compare(Convert.ToDateTime(DateObject1), Convert.ToDateTime(DateObject2)) > 0)
                return DateObject1;
            return DateObject2;
        }
    }
}
