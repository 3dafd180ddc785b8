using UnityEngine;

namespace GarsaVik.AssetBundleManagment.ResourceManagment {
	/// <summary>
	/// Suspends a coroutine until SetAsset supplies a non-null object; if it never does, the wait
	/// never ends.
	/// </summary>
	public class AssetLoadRequest : CustomYieldInstruction
	{ 
		private Object mAsset;

		/// <summary>
		/// 
		/// </summary>
		/// <value><c>true</c> if keep waiting; otherwise, <c>false</c>.</value>
		public override bool keepWaiting { 
			get { return Asset == null ; }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value>The asset.</value>
		public Object Asset { 
			get { return mAsset; }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="asset">Asset.</param>
		public void SetAsset ( Object asset ) {
			mAsset = asset;
		}
	}
}
