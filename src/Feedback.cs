/*
 * Holds the server's rating reply as read-only values that only Parse fills. Parse returns null
 * for null or empty text. Otherwise it reads each known key and falls back to 0, false or null
 * when a key is absent. FeedbackUrlType lists urlType strings.
 */
using UnityEngine;
using SimpleJSON;

public class Feedback {

  	private int rate;
    private string comments;
    private string desc;
	private bool feedback;
	private string rateNowUrl;
	private string urlType;

	public Feedback()
	{
	}
	
	
	public int Rate
	{
		get { return this.rate; }
	}

	public string Comments
	{
		get { return this.comments;}
	}

	public string Description
	{
		get { return this.desc; }
	}

	public bool IsFeedback
	{
		get { return this.feedback; }
	}

	public string RateNowUrl
	{
		get { return this.rateNowUrl; }
	}
	public string UrlType
	{
		get { return this.urlType; }
	}

	public static Feedback Parse(string jsonData)
	{

		Feedback fb = null;
		
		// Empty text gives null rather than an empty Feedback, so callers must null-check the
		// result.
		if(jsonData != null && jsonData.Length > 0)
		{			
			JSONNode json = JSONNode.Parse(jsonData);
			fb = new Feedback();
			fb.rate = (json["rate"] != null) ? json["rate"].AsInt : 0;			
			fb.comments = (json["comments"] != null) ? json["comments"].Value : null;
			fb.desc = (json["desc"] != null) ? json["desc"].Value : null;
			fb.feedback = (json["feedback"] != null) ? json["feedback"].AsBool : false;
			fb.rateNowUrl = (json["rateNowUrl"] != null) ? json["rateNowUrl"].Value : null;
			fb.urlType = (json["urlType"] != null) ? json["urlType"].Value : null;
		}
		
		return fb;
	}
}

/// <summary>
/// The popup handler compares only against FB; any other urlType shows the store button.
/// </summary>
public class FeedbackUrlType
{
	public const string FB = "FB";
	public const string IOS = "IOS";
	public const string AND_SA = "AND_SA";
}
