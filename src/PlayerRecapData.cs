using System;
using System.Collections.Generic;

/** 
 * PlayerRecapResponse
 * @description FeatureGame
 */
[Serializable]
public class PlayerRecapResponse
{
		/// <summary>
		/// The field is public and named socrecap so that JsonUtility can fill it from the
		/// "socrecap" key.
		/// </summary>
		public List<PlayerRecapItem> socrecap;

		public List<PlayerRecapItem> Soccerrecap{
		get{
				return socrecap;
			}
		}
}

/** 
 * PlayerRecapItem
 * @description FeatureGame
 */
[Serializable]
public class PlayerRecapItem
{
		//Player Recap
		public string title;
		/// <summary>
		/// JsonUtility binds these fields by name. cl is exposed as Time and tc as TitleColor.
		/// </summary>
		public string cl;
		public string label;
		public string desc;
		public string tc;

		public string Title {

				get {
						return title;
				}
		}


		/** 
	 * Time
	 * @description FeatureGame
	 * @return string.
	 */
		public string Time {
		
				get {
						return cl;
				}
		}
	
	 	/** 
	 * Label
	 * @description FeatureGame
	 * @return string.
	 */
		public string Label {
		
				get {
						return label;
				}
		}
	
	 	/** 
	 * Desc
	 * @description FeatureGame
	 * @return string.
	 */
		public string Desc {
		
				get {
						return desc;
				}
		}

		public string TitleColor {

				get {

						return tc;
				}
		}
}
