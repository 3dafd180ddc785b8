/*
 * Collects a date of birth from three dropdown lists and checks it against a minimum age before
 * enabling a submit button. Each Open…DropDown method toggles its own list, hides the other two
 * and fills its table on first open. A picked entry comes back through OnclickDOB, which writes
 * the label, closes the list and reruns IsDOBvalid. IsDOBvalid rebuilds a date from the three
 * labels, writes to the inherited error label and, on success, stores the date string through the
 * inherited Value property.
 */
using System;
using UnityEngine;
using GarsaVik.NetworkServices;

public class UIDOBValidator : UIInputValidator
{
	public GameObject _YearDropDown;
	public GameObject _MonthDropDown;
	public GameObject _DayDropDown;
	public GameObject _DobPrefab;
	public UITable _YearTable;
	public UITable _MonthTable;
	public UITable _DayTable;

	public UILabel _Year;
	public UILabel _Month;
	public UILabel _Day;
	public UIToggle _TermsButton;
	public UIButton _AgevalidationSubumitBtn;
	private int minYearsForApproval;

	public int MinYearsForApproval
	{
		get
		{
			return minYearsForApproval;
		}
		set
		{
			minYearsForApproval = value;
		}
	}

	/// <summary>
	/// CurrentMonth maps these same strings back to 1–12, so the two lists must stay in step.
	/// </summary>
	string[] _month = new string[]{"JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"};
	/// <summary>
	/// Single-digit forms are needed because IsDOBvalid builds day and month without zero padding;
	/// day 7 with MAR gives a string that matches d/M/yyyy.
	/// </summary>
	private readonly string[] DateFormats = new[] { "dd/MM/yyyy", "d/MM/yyyy", "dd/M/yyyy", "d/M/yyyy" };

	public void OnClickOpenyearDropDown()
	{
		_YearDropDown.SetActive (!_YearDropDown.activeSelf);
		_MonthDropDown.SetActive (false);
		_DayDropDown.SetActive (false);

		if (_YearDropDown.activeSelf) 
		{
			DateTime dateTime = DateTime.Today;
			int curYear = dateTime.Year;

			GameObject obj = _DobPrefab;
			// Fills only while the table is empty, so reopening reuses the 100 entries built the
			// first time, counting down from the current year; since obj is reassigned, each
			// AddChild clones the previous new child rather than the prefab.
			if (_YearTable.GetChildList ().Count == 0)
			{
				for (int index = 0; index < 100; index++)
				{
					obj = NGUITools.AddChild (_YearTable.gameObject, obj);
					obj.GetComponent<GarsaVik.Asset.AssetParser> ().SetData (this, curYear, "year");
					curYear -= 1;
				}
			}

		}


	}

	public void OnClickOpenMonthDropDown()
	{		

		_MonthDropDown.SetActive (!_MonthDropDown.activeSelf);
		_YearDropDown.SetActive (false);
		_DayDropDown.SetActive (false);

		if (_MonthDropDown.activeSelf)
		{
			GameObject obj = _DobPrefab;

			if (_MonthTable.GetChildList ().Count == 0)
			{
				for (int index = 0; index < _month.Length; index++)
				{					
					obj = NGUITools.AddChild (_MonthTable.gameObject, obj);
					obj.GetComponent<GarsaVik.Asset.AssetParser> ().SetData (this, _month [index], "month");
				}
			}

		}


	}

	public void OnClickOpenDayDropDown()
	{
		
		_DayDropDown.SetActive (!_DayDropDown.activeSelf);
		_YearDropDown.SetActive (false);
		_MonthDropDown.SetActive (false);

		if (_DayDropDown.activeSelf)
		{
			GameObject obj = _DobPrefab;

			if (_DayTable.GetChildList ().Count == 0)
			{
				// Always 31 entries whatever the month; an impossible day such as 31 with FEB is
				// caught when IsDOBvalid fails to parse.
				for (int index = 1; index < 32; index++)
				{
					obj = NGUITools.AddChild (_DayTable.gameObject, obj);
					obj.GetComponent<GarsaVik.Asset.AssetParser> ().SetData (this, index, "day");
				}
			}

		}

	}

	/// <summary>
	/// Receives the picked value and one of "year", "month" or "day"; any other part changes no
	/// label but still revalidates.
	/// </summary>
	void OnclickDOB(string value, string part)
	{
		if (part.Equals ("year")) 
		{
			_Year.text = value;	
			_YearDropDown.SetActive (false);
		}			
		else if (part.Equals ("month")) 
		{
			_Month.text = value;		
			_MonthDropDown.SetActive (false);
		}			
		else if (part.Equals ("day")) 
		{
			_Day.text = value;	
			_DayDropDown.SetActive (false);
		}			
		
		IsDOBvalid ();
	}

	/// <summary>
	/// Any string not listed, including empty, yields 0, and a zero month makes the date string
	/// match no format.
	/// </summary>
	int CurrentMonth(string cmonth)
	{
		int monthInt = 0;

		switch (cmonth)
		{
		case "JAN":
			monthInt = 1;
			break;
		case "FEB":
			monthInt = 2;
			break;
		case "MAR":
			monthInt = 3;
			break;
		case "APR":
			monthInt = 4;
			break;
		case "MAY":
			monthInt = 5;
			break;
		case "JUN":
			monthInt = 6;
			break;
		case "JUL":
			monthInt = 7;
			break;
		case "AUG":
			monthInt = 8;
			break;
		case "SEP":
			monthInt = 9;
			break;
		case "OCT":
			monthInt = 10;
			break;
		case "NOV":
			monthInt = 11;
			break;
		case "DEC":
			monthInt = 12;
			break;
		}

		return monthInt;
	}

	public void OnClickCertifyBtnChanged(UIToggle toggle)
	{
		IsDOBvalid ();
	}
	public bool IsDOBvalid()
	{
		DateTime parsdatTime;
		// Day "7", month "MAR" and the year label give "7/3/" followed by the year.
		String date = _Day.text.Trim () + "/" + CurrentMonth (_Month.text.Trim()) + "/" + _Year.text.Trim ();

		if (DateTime.TryParseExact(date, DateFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsdatTime))
		{
			// A birth date of today clears the error text yet still falls through to the failure
			// path at the end.
			if (DateTime.Compare(parsdatTime, DateTime.Today) == 0)
			{
				_ErrorTextLabel.text = string.Empty;
			}
			else
			{
				// Passes when the date plus MinYearsForApproval years is today or earlier, so with
				// 18 the 18th birthday itself counts.
				if (DateTime.Compare (parsdatTime.AddYears (MinYearsForApproval), DateTime.Today) <= 0)
				{
					_ErrorTextLabel.text = string.Empty;
					// Success requires the toggle to be off; when it is on, the terms message is
					// shown and the failure path runs.
					if (!_TermsButton.value)
					{
						_AgevalidationSubumitBtn.isEnabled = true;					
						Value = date;
						return true;
					}
					else
					{
						_ErrorTextLabel.text = Localization.Get ("SYRITRA_PICKIT_AGE_VERFICATION_ACCEPT_TERMS");
					}
				}
				else
				{

					_ErrorTextLabel.text = Localization.Get ("SYRITRA_PICKIT_AGE_VERFICATION_INVALID_AGE");
				}

			}
		}
		else
		{
			// An unparseable date shows an error only once all three labels have text, so a partly
			// filled form stays quiet.
			if(!String.IsNullOrEmpty(_Day.text) && !String.IsNullOrEmpty(_Month.text) && !String.IsNullOrEmpty(_Year.text))
			{
				_ErrorTextLabel.text = Localization.Get ("SYRITRA_PICKIT_AGE_VERFICATION_INVALID_DATE");	
			}


		}

		// Every non-success path turns the toggle on, disables the submit button and clears Value.
		_TermsButton.value = true;
		_AgevalidationSubumitBtn.isEnabled = false;
		Value = null;
		return false;
	}
		
	/// <summary>
	/// Overrides the base Clear with nothing, so the input field and error label are left as they
	/// are.
	/// </summary>
	public override void Clear ()
	{

	}
}
