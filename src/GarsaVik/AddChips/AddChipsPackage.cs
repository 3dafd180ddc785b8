/*
 * Holds one chip offer from the add-chips reply: a count kept as a string, a numeric value and an
 * active flag, each with a plain property wrapper, plus a parser that builds the offer from a JSON
 * object string.
 */
using UnityEngine;

namespace GarsaVik.AddChips
{
    public class AddChipsPackage
    {
        public string addChipCount;

        public double chipValue;

        public bool status;

        public string AddChipCount
        {
            get { return addChipCount; }
            set { addChipCount = value; }
        }

        public double ChipValue
        {
            get { return chipValue; }
            set { chipValue = value; }
        }

        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        #region JSON ADD CHIP PACKAGE

        /// <summary>
        /// Used to convert the JSON and handle.
        /// </summary>
        /// <param name="jsonData">gets the added chip response</param>
        /// <returns></returns>
        public static AddChipsPackage JSONToAddChipsPackage(string jsonData)
        {
            AddChipsPackage addChipPackageItem = null;
            if (jsonData == null)
                return addChipPackageItem;

            var rslt = SimpleJSON.JSONNode.Parse(jsonData);

            // An empty object yields null, which JSONToAddChips still adds to its list.
            if (rslt != null && rslt.Count > 0)
            {
                addChipPackageItem = new AddChipsPackage();

                // addChipsCnt and val are read without a presence check, unlike active.
                addChipPackageItem.AddChipCount = rslt["addChipsCnt"].Value;
                addChipPackageItem.ChipValue = rslt["val"].AsDouble;

                // Status stays false unless the object carries active.
                if (rslt["active"] != null)
                {
                    addChipPackageItem.Status = rslt["active"].AsBool;
                }
            }

            return addChipPackageItem;
        }
        #endregion
    }
}
