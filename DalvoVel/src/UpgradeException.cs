/*
 * An exception that carries the numeric id of an upgrade, and keeps that id when the exception is
 * serialized and restored.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace DalvoVel
{
    [Serializable()]
    public class UpgradeException : Exception
    {
        private int _upgradeId;

        public int UpgradeId { get { return _upgradeId; } }

        public UpgradeException(int upgradeId) : base() { this._upgradeId = upgradeId; }
        public UpgradeException(int upgradeId, string message, Exception inner) : base(message, inner) { this._upgradeId = upgradeId; }
        public UpgradeException(int upgradeId, string message) : base(message) { this._upgradeId = upgradeId; }

        /// <summary>
        /// Rebuilds the exception from serialized data, reading the id under the key that
        /// GetObjectData writes; the two keys must stay identical.
        /// </summary>
        protected UpgradeException(SerializationInfo info, StreamingContext c)
            : base(info, c)
        {
            if (info != null)
                _upgradeId = info.GetInt32("upgradeId");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext c)
        {
            if (info != null)
            {
                base.GetObjectData(info, c);
                // Stores the id beside the base exception's fields so the deserializing
                // constructor can restore it.
                info.AddValue("upgradeId", _upgradeId);
            }
        }
    }
}
