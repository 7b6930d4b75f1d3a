/*
 * Value types that hold icon state records as key/value pairs: string, date and boolean entries,
 * and a group entry with a display name and an icon-list flag. DeviceIconImageStructure carries an
 * icon's page key, bundle identifier, name and image, and fills its nested IconStates with fixed
 * key names and the given bundle and name. DeviceIconPositionStructure pairs a position with a
 * dictionary. The partial iPhoneDevice declaration adds no members here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Security.Cryptography;
using quameVik.CoreFoundation;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
    }

    public struct IconStates
    {
        public groupIconStates customerGroup;
        public KeyStringStructure bundleIdentifier;
        public KeyStringStructure displayIdentifier;
        public KeyStringStructure displayName;
        public KeyDateStructure iconModDate;
        public string Page;
        public struct KeyStringStructure
        {
            public string key;
            public string value;

            public KeyStringStructure(string sKey, string sValue)
            {
                key = sKey;
                value = sValue;
                return;
            }
        }

        /// <summary>
        /// A key paired with a date; the constructor stamps the current local date.
        /// </summary>
        public struct KeyDateStructure
        {
            public string key;
            public DateTime value;

            public KeyDateStructure(string sKey)
            {
                key = sKey;
                DateTime now = DateAndTime.Now;

                // Date drops the time of day, so the value is midnight of today, e.g. 14:30
                // becomes 00:00 of the same day.
                value = now.Date;
                return;
            }
        }

        public struct KeyBooleanStructore
        {
            public string key;
            public bool value;

            public KeyBooleanStructore(string sKey, bool bValue = false)
            {
                key = sKey;
                value = bValue;
                return;
            }
        }

        public struct groupIconStates
        {
            public KeyStringStructure displayName;
            public KeyBooleanStructore iconLists;

            /// <summary>
            /// Sets the key names to "displayName" and "iconLists", and the flag is false whatever
            /// groupFlag holds.
            /// </summary>
            public groupIconStates(bool groupFlag, string groupName = "")
            {
                displayName.key = "displayName";
                displayName.value = groupName;
                iconLists.key = "iconLists";
                iconLists.value = false;
                return;
            }
        }

        public IconStates(bool groupFlag, string groupName = "")
        {
            // Resetting the whole struct first gives every field its default, so only the group
            // name and Page need setting; customerGroup's keys and the other entries stay null or
            // default.
            this = new IconStates();
            customerGroup.displayName.value = groupName;
            customerGroup.iconLists.value = false;
            Page = "";
            return;
        }
    }

    public struct DeviceIconImageStructure
    {
        public int Position;
        public string PageKey;
        public string BundleIdentifier;
        public string DisplayName;
        public string ParentDisplayName;
        public Image IconImage;
        public IconStates IconState;

        /// <summary>
        /// The bundle fills both bundleIdentifier and displayIdentifier, while the group name
        /// starts empty and its flag false.
        /// </summary>
        public DeviceIconImageStructure(string key, string bundle, string dispname, Image img)
        {
            this = new DeviceIconImageStructure();
            PageKey = key;
            BundleIdentifier = bundle;
            DisplayName = dispname;
            IconImage = img;
            IconState.customerGroup.displayName.key = "customerGroup";
            IconState.customerGroup.displayName.value = "";
            IconState.customerGroup.iconLists.key = "iconLists";
            IconState.customerGroup.iconLists.value = false;
            IconState.bundleIdentifier.key = "bundleIdentifier";
            IconState.bundleIdentifier.value = bundle;
            IconState.displayIdentifier.key = "displayIdentifier";
            IconState.displayIdentifier.value = bundle;
            IconState.displayName.key = "displayName";
            IconState.displayName.value = dispname;
            IconState.iconModDate.key = "iconsModDate";
            DateTime now = DateAndTime.Now;

            // Like KeyDateStructure, only the date part of now is kept.
            IconState.iconModDate.value = now.Date;
            // Position starts at -1 rather than the default 0.
            Position = -1;
            return;
        }
    }

    public struct DeviceIconPositionStructure
    {
        public int Position;
        public Dictionary<object, object> DictIcons;

        /// <summary>
        /// The dictionary is a reference type, so the struct shares the caller's instance and later
        /// changes to it show through DictIcons.
        /// </summary>
        public DeviceIconPositionStructure(int pos, Dictionary<object, object> dict)
        {
            this = new DeviceIconPositionStructure();
            Position = pos;
            DictIcons = dict;
            return;
        }
    }

}
