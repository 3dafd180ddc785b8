/*
 * Fills a date-of-birth row by setting its label and wiring its button, so a click calls
 * OnclickDOB on the given target with the date and button values.
 */
using UnityEngine;
using GarsaVik.Asset;

public class DOBHandler : AssetParser
{
    public UILabel dob;
    public UIButton click;

	public override void SetData(MonoBehaviour target,object obj1 = null,object obj2 = null,object obj3 = null)
    {
        string dobValue = obj1 != null ? obj1.ToString() : null;
        string buttonValue = obj2 != null ? obj2.ToString() : null;
        // Both values must be present; if either is null, neither the label nor the button is
        // touched.
        if(dobValue!=null && buttonValue!=null)
        {
            dob.text=dobValue;
            // The delegate is looked up by name on target, so OnclickDOB must take at least two
            // parameters for indices 0 and 1 to exist.
            EventDelegate eventDelegate=new EventDelegate(target,"OnclickDOB");
            eventDelegate.parameters[0].value=dobValue;
            eventDelegate.parameters[1].value=buttonValue;
            eventDelegate.AttachTo(click.onClick);
        }
    }

    public override void DeInit()
    {
        
    }
    public override void Reset()
    {
        
    }
}
