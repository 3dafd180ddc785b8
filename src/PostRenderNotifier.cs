using UnityEngine;

/// <summary>
/// Used to activate a Monobehaviour after it receives OnPostRender event.
/// This ensures the Monobehaviour to start running after its own OnPreRender event is finished.
/// By default OnPreRender is called before OnRenderImage, so it will start after that.
/// </summary>
public class PostRenderNotifier : MonoBehaviour
{
	[UnityEngine.HeaderAttribute("Selects only the first component in any game object (i.e) Component Next to Transform component ")]
	public MonoBehaviour _BehaviourToActivate ;

	/// <summary>
	/// Unity calls OnPostRender only on scripts attached to a Camera, after it renders.
	/// </summary>
	private void OnPostRender() 
	{
		if(_BehaviourToActivate != null &&
		   !_BehaviourToActivate.isActiveAndEnabled)
		{
			_BehaviourToActivate.enabled = true;
		}
		// Removing this component makes the switch-on happen once.
		Destroy(this);
	}
}        
