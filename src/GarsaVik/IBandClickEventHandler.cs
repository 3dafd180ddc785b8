namespace GarsaVik {
	/// <summary>
	/// Interface to be implemented by all those UI controllers where PlayfieldBands are placed.
	/// It is to handle band click events.
	/// Controller implementing this, should have the logic to handle band click events
	/// and expand or collapse the band. It creates a issue of supporting different 
	/// implementations of bands (like in Multi product Vs franchise) in the same controller.
	/// e.g. In Pick3AccaUIController.
	/// </summary>
	public interface IBandClickEventHandler
	{

        /// <summary>
        /// Called when a band - item is being expanded or collapsed.
        /// Once the expansion or collapsing has finished, the callback "OnBandExpandOrCollapseFinished" is invoked.
        /// showing the teams or hiding might require several calculations which is done in the implementing class.
        /// Thats why the expandfinished has been taken out.
        /// </summary>
        /// <returns><c>true</c>, if band expansion is supported, <c>false</c> otherwise.</returns>
        /// <param name="item">Item.</param>
        /// <param name="isExpand">If set to <c>true</c> is expand
        /// <c>false</c> otherwise.</param>
        bool OnBandExpandOrCollapseButtonClick(PlayFieldBandHandler item, bool isExpand);

        /// <summary>
        /// Called once the expansion or collapse has finished.
        /// </summary>
        /// <param name="item"></param>
		void OnBandExpandOrCollapseFinished(PlayFieldBandHandler item, bool isExpand);
	}
}
