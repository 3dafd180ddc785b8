/*
 * Drop-down callbacks: selection gets a label and variadic data; open and close get an id.
 */
using UnityEngine;

	public interface IDropDownListner
	{
		void OnDropDownSelected(string selectedLabel, params object[]  selectedData);
		void OnDropDownOpen(int id);
		void OnDropDownClose(int id);
	}         
