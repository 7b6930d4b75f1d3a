/*
 * Holds a fixed, in-memory table of product codes, each with a description and a sales area, and
 * answers lookups against it. The table is a static DataTable that is built lazily by InitTable
 * the first time any public lookup finds it null or empty, and it then stays shared across all
 * later calls. Each lookup scans rows in insertion order and stops at the first case-insensitive
 * match, so row order decides the answer when a key appears more than once. GetAreaByDescription
 * reuses GetAreaByStoreId after cutting a code off the front of a description.
 */
using System;
using System.Data;

namespace quameVik.CoreFoundation
{
    public class AppleInfoMapping
    {
        /// <summary>
        /// Shared by every lookup; stays null until the first call with non-empty input triggers
        /// InitTable, and is rebuilt whenever it is null or has no rows.
        /// </summary>
        private static DataTable table = null;

        /// <summary>
        /// Builds the whole lookup table from literal rows; each row is added in the order sku_id,
        /// sku_Desc, sku_Place, matching the column order defined below.
        /// </summary>
        private static void InitTable()
        {
            // Assigns a fresh table, so any earlier contents are dropped rather than appended to.
            table = new DataTable();
            // These three column names are the keys the lookup methods read by string, so renaming
            // one here requires the same change in every row["..."] access below.
            table.Columns.Add("sku_id", typeof(string));
            table.Columns.Add("sku_Desc", typeof(string));
            table.Columns.Add("sku_Place", typeof(string));

            // Rows are scanned top to bottom by the lookups, so when the same code or area occurs
            // on several rows only the earliest one is ever returned.
            table.Rows.Add(new object[] { "HP36483CH/A", "Apple iPhone 7 Jet Black 128gb", "CN" });
            table.Rows.Add(new object[] { "HP36482CH/A", "Apple iPhone 7 Jet Black 256gb", "CN" });
            table.Rows.Add(new object[] { "HP36481CH/A", "Apple iPhone 7 Jet Black 32gb", "CN" });
            table.Rows.Add(new object[] { "HP34691A", "Apple iPhone 7 128gb Silver", "Brazil" });
            table.Rows.Add(new object[] { "HP34694A", "Apple iPhone 7 32gb Silver", "Brazil" });
            table.Rows.Add(new object[] { "HP34693A", "Apple iPhone 7 128gb Gold", "Brazil" });
            table.Rows.Add(new object[] { "HP32229ZA/A", "Apple iPhone 7 128gb Gold", "HK CN" });
            table.Rows.Add(new object[] { "HP32226ZA/A", "Apple iPhone 7 Silver 128gb", "HK CN" });
            table.Rows.Add(new object[] { "HP32223ZA/A", "Apple iPhone 7 Gold 32gb", "HK CN" });
            table.Rows.Add(new object[] { "HP3RMZ8CH/A", "Apple iPhone 7 Plus 128G JetBla", "China" });
            table.Rows.Add(new object[] { "HP3RMZ7CH/A", "Apple iPhone 7 Plus 128G Rose G", "China" });
            table.Rows.Add(new object[] { "HP3RMZ6CH/A", "Apple iPhone 7 Plus 128G Black", "China" });
            table.Rows.Add(new object[] { "HP3RMZ5CH/A", "Apple iPhone 7 Plus 128G SILVER", "China" });
            table.Rows.Add(new object[] { "HP3RMZ4CH/A", "Apple iPhone 7 Plus 128GB GOLD", "China" });
            table.Rows.Add(new object[] { "HP SWH0", "Pink Sweatshirt", "Europe" });
            table.Rows.Add(new object[] { "HP SWU", "Gray Sweatshirt", "Europe" });
            table.Rows.Add(new object[] { "HP2RQA8LL/A", "Apple iPhone 7 Plus 128GB SILVER", "US" });
            table.Rows.Add(new object[] { "HP2RQA9LL/A", "Apple iPhone 7 Plus 32GB GOLD", "US" });
            table.Rows.Add(new object[] { "HP2RQA6LL/A", "Apple iPhone 7 Plus 128GB GOLD", "US/LA" });
            table.Rows.Add(new object[] { "HP36482ZP/A", "Apple iPhone 7 Jet Black 256gb", "China" });
            table.Rows.Add(new object[] { "HP36483ZP/A", "Apple iPhone 7 Jet Black 128gb", "China" });
            table.Rows.Add(new object[] { "HP36481ZP/A", "Apple iPhone 7 Jet Black 32gb", "China" });
            table.Rows.Add(new object[] { "HP32223ZJ/A", "Apple iPhone 7 Gold 32gb", "Japan" });
            table.Rows.Add(new object[] { "HP32226ZJ/A", "Apple iPhone 7 Silver 128gb", "Japan" });
            table.Rows.Add(new object[] { "HP32229ZJ/A", "Apple iPhone 7 Gold 128gb", "Japan/Korea" });
            table.Rows.Add(new object[] { "HP33474KS/A", "Apple iPhone 7 Plus 256gb JetBl", "Korea" });
            table.Rows.Add(new object[] { "HP33469KS/A", "Apple iPhone 7 256gb Jet Black", "Korea" });
            table.Rows.Add(new object[] { "HP33465LL/A", "Apple iPhone 7 Silver 32gb", "US/LA" });
            table.Rows.Add(new object[] { "HP33471LL/A", "Apple iPhone 7 JetBlack 128gb", "US/LA" });
            table.Rows.Add(new object[] { "HP33472LL/A", "Apple iPhone 7 Jet Black 32gb", "US/LA" });
            table.Rows.Add(new object[] { "HBCRP2BLL/A", "Apple HomePod RC1", "US/LA" });
            table.Rows.Add(new object[] { "FBMMT2AMR/A", "Apple HomePod US", "US" });
            table.Rows.Add(new object[] { "FBMMT2AAB/A", "Apple HomePod CA", "CA" });
            table.Rows.Add(new object[] { "FBMMT2ACH/A", "Apple HomePod XA", "China" });
            table.Rows.Add(new object[] { "FBMMT2AB/A", "Apple HomePod XA/B/CN/JP", "XA/China/Japan" });
            table.Rows.Add(new object[] { "MLPL2CH/A", "Apple Smart Battery Case iPhone7 White", "CN" });
            table.Rows.Add(new object[] { "MLPL2CH/AN001", "Apple Smart Battery Case iPhone7 Plus White", "CN" });
            table.Rows.Add(new object[] { "HP33633ZA/A", "Apple iPhone 7 Plus 32gb Silver", "HK CN" });
            table.Rows.Add(new object[] { "HP33634ZA/A", "Apple iPhone 7 Plus 256gb JetBl", "HK CN" });
            table.Rows.Add(new object[] { "HP3DZ96B/A", "Apple Watch Series 2 Gold Alu", "United" });
            table.Rows.Add(new object[] { "HP3DZ98B/A", "Apple Watch Series 2 Gold Stai", "United" });
            table.Rows.Add(new object[] { "HP32221ZA/A", "Apple iPhone 7 Silver 128gb", "HK CN" });
            table.Rows.Add(new object[] { "HP32225ZA/A", "Apple iPhone 7 Gold 128gb", "HK CN" });
            table.Rows.Add(new object[] { "HP325MKD12", "Apple iPhone 7 Silver 128gb", "US/ME" });
            table.Rows.Add(new object[] { "HP325MKD32", "Apple iPhone 7 Silver 32gb", "US/ME" });
            table.Rows.Add(new object[] { "HP325MKD64", "Apple iPhone 7 Silver 64gb", "US/ME" });
            table.Rows.Add(new object[] { "HP325MKJP2", "Apple iPhone 7 Gold 128gb", "US/ME" });
            table.Rows.Add(new object[] { "HP325MKJP3", "Apple iPhone 7 Gold 32gb", "US/ME" });
            table.Rows.Add(new object[] { "HP325MKJP3", "Apple iPhone 7 Gold 64gb", "US/ME" });
            table.Rows.Add(new object[] { "HP32220ZA/A", "Apple iPhone 7 Silver 32gb", "HK CN" });
            table.Rows.Add(new object[] { "HP32224ZA/A", "Apple iPhone 7 Gold 32gb", "HK CN" });
            table.Rows.Add(new object[] { "MLNW2CH/A", "Apple iOS Device Camera Connecti", "CN" });
            table.Rows.Add(new object[] { "MLQA2CH/A", "Apple 18W USB-C Power Adapter", "CN" });
            table.Rows.Add(new object[] { "MJ1M2CH/A", "Apple Earpods (USB-C connecto)", "CN" });
            table.Rows.Add(new object[] { "FPAJ2CH/A", "AirPods", "CN" });
            table.Rows.Add(new object[] { "FBMJ2CH/A", "Apple iPad Pro Leather Case Jet B", "CN" });
            table.Rows.Add(new object[] { "FBMJ2FE/A", "Apple iPad Pro Smart Keyboard Fo", "France" });
            table.Rows.Add(new object[] { "FBMJ2CHL/A", "Apple iPad Pro Smart Keyboard L", "XA" });
            table.Rows.Add(new object[] { "MLPG2CH/A", "Apple iPhone7 Plus / 8 Plus Wirel", "CN" });
            table.Rows.Add(new object[] { "MN2V2FE/A", "Apple 7 Plus 32GB Black", "France" });
            table.Rows.Add(new object[] { "MN2W2FE/A", "Apple 7 Plus 128GB Black", "France" });
            table.Rows.Add(new object[] { "MN4M2FE/A", "Apple 7 Plus 256GB Black", "France" });
            table.Rows.Add(new object[] { "MN562FE/A", "Apple 7 Plus 32GB Silver", "France" });
            table.Rows.Add(new object[] { "MN572FE/A", "Apple 7 Plus 128GB Silver", "France" });
            table.Rows.Add(new object[] { "MN4P2FE/A", "Apple 7 Plus 256GB Silver", "France" });
            table.Rows.Add(new object[] { "MN592FE/A", "Apple 7 Plus 32GB Gold", "France" });
            table.Rows.Add(new object[] { "MN5A2FE/A", "Apple 7 Plus 128GB Gold", "France" });
            table.Rows.Add(new object[] { "MN4U2FE/A", "Apple 7 Plus 256GB Gold", "France" });
            table.Rows.Add(new object[] { "FBMJ2LLA", "Apple iPad Pro Leather Case US/CA", "US" });
            table.Rows.Add(new object[] { "FBMJ2FE/A", "Apple iPad Pro Leather Case Ink F", "France" });
            table.Rows.Add(new object[] { "FBMJ2FE/A", "Apple iPad Pro Leather Case XA", "XA" });
            table.Rows.Add(new object[] { "FBMJ2ZE/A", "Apple iPad Pro Smart Keyboard De", "Germany" });
            table.Rows.Add(new object[] { "FBMJ2DDA/A", "Apple iPad Pro Smart Keyboard Da", "Denmark" });
            table.Rows.Add(new object[] { "FQMLL/A", "MLLW2CH/A", "US" });
            table.Rows.Add(new object[] { "FBMJ2JLA/A", "Apple iPad Pro Smart Keyboard Ja", "XA" });
            table.Rows.Add(new object[] { "FBMJ2JLA/A", "Apple iPad Pro Smart Keyboard (R", "XA" });
            table.Rows.Add(new object[] { "FBMJ2GRA/A", "Apple iPad Pro Smart Keyboard Gr", "Greece" });
            table.Rows.Add(new object[] { "FBMJ2JLA/A", "Apple iPad Pro Smart Keyboard Ja", "XA" });
            table.Rows.Add(new object[] { "FBMJ2,FBMJ2JLA/A", "Apple iPad Pro Smart Keyboard Ja", "Japan" });
            table.Rows.Add(new object[] { "HP3RMZ2CH/A", "Apple iPhone 7 Plus 256G SILVER", "China" });
            table.Rows.Add(new object[] { "HP3RMZ3CH/A", "Apple iPhone 7 Plus 256GB GOLD", "China" });
            table.Rows.Add(new object[] { "HP3RMZ1CH/A", "Apple iPhone 7 Plus 256G Black", "China" });
            table.Rows.Add(new object[] { "HP3QYV8CH/A", "Apple iPhone 7 256G BLK", "China" });
            table.Rows.Add(new object[] { "HP3QYV9CH/A", "Apple iPhone 7 256G Gold", "China" });
            table.Rows.Add(new object[] { "HP3QYV7CH/A", "Apple iPhone 7 256G Silver", "China" });
            table.Rows.Add(new object[] { "HP3RMY9CH/A", "Apple iPhone 7 Plus 32G Black", "China" });
            table.Rows.Add(new object[] { "HP3RMZ0CH/A", "Apple iPhone 7 Plus 32G Silver", "China" });
            table.Rows.Add(new object[] { "FBMJ2DNA/A", "Apple iPad Pro Smart Keyboard Le", "Netherlands" });
            table.Rows.Add(new object[] { "FBMJ2DNA/A", "Apple iPad Pro Smart Keyboard Le", "Netherlands" });
            table.Rows.Add(new object[] { "FBMJ2LLA/A", "Apple iPad Pro Smart Keyboard US", "US" });
            table.Rows.Add(new object[] { "FBMJ2LLA/A", "Apple iPad Pro Smart Keyboard Po", "US" });
            table.Rows.Add(new object[] { "FBMJ2LLA/A", "Apple iPad Pro Smart Keyboard US", "US" });
            table.Rows.Add(new object[] { "FBMJ2LLA/A", "Apple iPad Pro Smart Keyboard US", "US" });
            table.Rows.Add(new object[] { "FBMJ2FE/A", "Apple iPad Pro Smart Keyboard Fr", "France" });
            table.Rows.Add(new object[] { "FBMJ2ZA/A", "Apple iPad Pro Smart Keyboard Es", "South Africa" });
            table.Rows.Add(new object[] { "FBMJ2ZE/A", "Apple iPad Pro Smart Keyboard Ge", "Germany" });
            table.Rows.Add(new object[] { "FBMJ2DDA/A", "Apple iPad Pro Smart Keyboard Da", "Denmark" });
            table.Rows.Add(new object[] { "FBMJ2CHL/A", "Apple iPad Pro Smart Keyboard Ch", "China" });
            table.Rows.Add(new object[] { "FBMJ2CHA/A", "Apple iPad Pro Smart Keyboard Ch", "China" });
            table.Rows.Add(new object[] { "MLUC2CH/A", "Apple iPhone 7 Plus / 8 Plus Leat", "CN" });
            table.Rows.Add(new object[] { "MLUH2CH/A", "Apple iPhone 7 Plus / 8 Plus Leat", "CN" });
        }

        /// <summary>
        /// Returns the sku_Desc of the first row whose sku_id equals storeId, ignoring case, or an
        /// empty string when the input is null or empty or no row matches. For example "hp34691a"
        /// finds the row with code "HP34691A" and returns its description.
        /// </summary>
        public static string GetDescriptionByStoreId(string storeId)
        {
            string skuDb = string.Empty;
            string sku_id = null;

            // Short-circuits before touching the table, so null or empty input never triggers
            // InitTable.
            if (string.IsNullOrEmpty(storeId))
            {
                return string.Empty;
            }

            // Lazy initialisation; the Rows.Count check also rebuilds the table if it exists but
            // holds no rows.
            if (table == null || table.Rows.Count == 0)
            {
                InitTable();
            }

            foreach (DataRow row in table.Rows)
            {
                sku_id = Convert.ToString(row["sku_id"]);
                // string.Compare with ignoreCase true returns 0 on a case-insensitive match using
                // the current culture; the comparison is against the whole code, not a prefix.
                if (string.Compare(storeId, sku_id, true) == 0)
                {
                    skuDb = Convert.ToString(row["sku_Desc"]);
                    // Stopping here makes the first matching row win over any later row with the
                    // same code.
                    break;
                }
            }
            // Still string.Empty if nothing matched, so callers cannot tell "unknown code" from
            // "empty input".
            return skuDb;
        }

        /// <summary>
        /// Same scan as GetDescriptionByStoreId but returns sku_Place; for example "HP34691A"
        /// returns "Brazil". Returns an empty string for null, empty or unmatched input.
        /// </summary>
        public static string GetAreaByStoreId(string storeId)
        {
            string areaDb = string.Empty;

            if (string.IsNullOrEmpty(storeId))
            {
                return string.Empty;
            }
            // Builds the table on first use, as in the other lookups; this also covers calls
            // arriving from GetAreaByDescription.
            if (table == null || table.Rows.Count == 0)
            {
                InitTable();
            }

            foreach (DataRow row in table.Rows)
            {
                string sTemp = Convert.ToString(row["sku_id"]);
                // Case-insensitive equality on the full code; a code with trailing spaces will not
                // match.
                if (string.Compare(storeId, sTemp, true) == 0)
                {
                    areaDb = Convert.ToString(row["sku_Place"]);
                    break;
                }
            }
            // Empty when no row matched.
            return areaDb;
        }

        /// <summary>
        /// Treats the text before the first space of description as a product code and returns that
        /// code's area via GetAreaByStoreId. For example "HP34691A Apple iPhone 7" is cut to
        /// "HP34691A" and yields "Brazil"; text with no space is looked up whole.
        /// </summary>
        public static string GetAreaByDescription(string description)
        {
            string skuId;
            string areaDb;

            // Null or empty input returns an empty string without building the table.
            if (string.IsNullOrEmpty(description))
            {
                return string.Empty;
            }

            if (table == null || table.Rows.Count == 0)
            {
                InitTable();
            }

            // Default key is the whole description, used when no space is found.
            skuId = description;
            // Position of the first ordinary space; -1 when there is none.
            int num = description.IndexOf(" ");
            if (num < 0)
            {
                num = description.IndexOf(" ");
            }

            // A space at position 0 gives an empty key, which GetAreaByStoreId answers with an
            // empty string.
            if (num > -1)
            {
                // Keeps only the characters before the space, e.g. index 8 in "HP34691A Apple"
                // gives "HP34691A".
                skuId = description.Substring(0, num);
            }

            // Delegates the table scan, so matching rules and first-match order are the same as
            // for a direct code lookup.
            areaDb = GetAreaByStoreId(skuId);
            return areaDb;
        }

        /// <summary>
        /// Reverse lookup: returns the sku_id of the first row whose sku_Place equals strArea,
        /// ignoring case, or an empty string for null, empty or unmatched input. Many rows share an
        /// area, so only the earliest one's code comes back, e.g. "china" returns "HP3RMZ8CH/A".
        /// </summary>
        public static string GetStoreIdByArea(string strArea)
        {
            string storeId = string.Empty;

            if (string.IsNullOrEmpty(strArea))
            {
                return string.Empty;
            }
            // Lazy build of the shared table, as in the other lookups.
            if (table == null || table.Rows.Count == 0)
            {
                InitTable();
            }

            // Walks rows in insertion order; moving rows within InitTable changes which code is
            // returned for an area.
            foreach (DataRow row in table.Rows)
            {
                string strStoreId = Convert.ToString(row["sku_Place"]);
                // Whole-string, case-insensitive comparison, so "CN" and "China" are separate
                // areas and "US" does not match "US/LA".
                if (string.Compare(strArea, strStoreId, true) == 0)
                {
                    storeId = Convert.ToString(row["sku_id"]);
                    // Break keeps the first code found for the area.
                    break;
                }
            }
            // Empty string when no row carries this exact area text.
            return storeId;
        }
    }
}
