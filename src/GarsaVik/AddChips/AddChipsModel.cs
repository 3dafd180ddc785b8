/*
 * Models the add-chips HTTP request body and parses the server reply with SimpleJSON.
 * AddChipsRequest.ToJSON writes only its non-null fields, and JSONToAddChips turns a reply into a
 * list of AddChipsPackage offers plus the balance and purchased strings and a numeric total.
 */
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

namespace GarsaVik.AddChips
{
    /// <summary>
    /// Use this class model AddChipRequest and AddChipResponse.
    /// </summary>
    public class AddChipsRequest
    {
        // Gets added while sending the request
        public string garsaVikToken, userGameId;

        /// <summary>
        /// Left null for a package-list request, so it is omitted from the JSON; set from the
        /// chosen package when chips are added.
        /// </summary>
        public string addChipsCnt;

        public string ToJSON
        {
            get
            {
                // Starts from an empty object, so a request with every field null serialises as
                // {}.
                var json = SimpleJSON.JSONNode.Parse("{}");

                if (garsaVikToken != null)
                {
                    json.Add("garsaVikToken", garsaVikToken);
                }

                if (userGameId != null)
                {
                    json.Add("userGameId", userGameId);
                }

                if (addChipsCnt != null)
                {
                    json.Add("addChipsCnt", addChipsCnt);
                }

                return json.ToString();
            }
        }
    }

    /// <summary>
    /// Use this to receive the AddChips response, parsed using Simple JSON.
    /// </summary>
    public class AddChipsResponse
    {
        public List<AddChipsPackage> addChipList;

        public string balanceChips;

        public string addedChips;

        public double totalChips;

        #region JSON ADD CHIP

        /// <summary>
        /// Used to convert the JSON into an AddChipsResponse.
        /// </summary>
        /// <param name="jsonData">gets the AddChip Response object</param>
        /// <returns></returns>
		public static AddChipsResponse JSONToAddChips(string jsonData)
		{
            AddChipsResponse addChipsItem = null;
            // Null input returns null rather than an empty response, and callers check for null.
            if (jsonData == null)
                return addChipsItem;

            JSONNode rslt = SimpleJSON.JSONNode.Parse(jsonData);

            // A reply with no top-level entries also yields null.
            if (rslt != null && rslt.Count > 0)
            {
                addChipsItem = new AddChipsResponse();

                // addChipList stays null when the array is missing or empty, which
                // GetChipsListener treats as nothing to show.
                if(rslt["addChips"] != null)
                {
                    var chipArray = rslt["addChips"].AsArray;
                    if (chipArray != null && chipArray.Count > 0)
                    {
                        addChipsItem.addChipList = new List<AddChipsPackage>();
                        foreach (var element in chipArray)
                        {
                            // Each element is reserialised and parsed again by the package parser;
                            // an element with no entries adds a null item.
                            addChipsItem.addChipList.Add
                                (AddChipsPackage.JSONToAddChipsPackage(element.ToString()));
                        }
                    }
                }

                if (rslt["chips"] != null)
                {
                    if (rslt["chips"]["totalchips"] != null)
                    {
                        // Kept as a string; AddChipsListener parses it with double.TryParse before
                        // passing it to the registered handlers.
                        addChipsItem.balanceChips = rslt["chips"]["totalchips"].Value;
                    }

                    if (rslt["chips"]["chipspurchased"] != null)
                    {
                        addChipsItem.addedChips = rslt["chips"]["chipspurchased"].Value;
                    }
                }

                if(rslt["totalChips"] != null)
                {
                    // A separate top-level number, left at 0 when the key is absent.
                    addChipsItem.totalChips = rslt["totalChips"].AsDouble;
                }
            }

            return addChipsItem;
		}
        #endregion
    }
}
