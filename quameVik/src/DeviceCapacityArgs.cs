/*
 * Carries an identifier and per-capacity-type figures to event handlers, either as long values or
 * as int counts. The constructor overload that is called decides which dictionary holds data. The
 * other one stays an empty dictionary, so handlers can read both without null checks, unless null
 * was passed in.
 */
using System;
using System.Collections.Generic;
using quameVik.Components;

namespace quameVik
{
    public class DeviceCapacityArgs : EventArgs
    {
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so later changes made by the caller
        /// show up here.
        /// </summary>
        private Dictionary<DeviceCapacityType, long> _listCapacityType;
        public Dictionary<DeviceCapacityType, long> ListCapacityType
        {
            get
            {
                return this._listCapacityType;
            }
            set
            {
                this._listCapacityType = value;
            }
        }
        public Dictionary<DeviceCapacityType, int> ListCapacityCount
        {
            get
            {
                return this._listCapacityCount;
            }
            set
            {
                this._listCapacityCount = value;
            }
        }
        public string Identifirer
        {
            get
            {
                return this._identifier;
            }
            set
            {
                this._identifier = value;
            }
        }
        private Dictionary<DeviceCapacityType, int> _listCapacityCount;
        private string _identifier;
        /// <summary>
        /// Chosen when the argument is a long-valued dictionary, and ListCapacityCount stays empty.
        /// </summary>
        public DeviceCapacityArgs(string strIdentifier, Dictionary<DeviceCapacityType, long> dicCapacityType)
        {
            this._listCapacityType = new Dictionary<DeviceCapacityType, long>();
            this._listCapacityCount = new Dictionary<DeviceCapacityType, int>();
            this._identifier = string.Empty;
            this._identifier = strIdentifier;
            this._listCapacityType = dicCapacityType;
        }
        /// <summary>
        /// Chosen for an int-valued dictionary, so ListCapacityType stays empty while the counts
        /// use the caller's dictionary.
        /// </summary>
        public DeviceCapacityArgs(string strIdentifier, Dictionary<DeviceCapacityType, int> dicCapacityCount)
        {
            this._listCapacityType = new Dictionary<DeviceCapacityType, long>();
            this._listCapacityCount = new Dictionary<DeviceCapacityType, int>();
            this._identifier = string.Empty;
            this._identifier = strIdentifier;
            this._listCapacityCount = dicCapacityCount;
        }
    }
}
