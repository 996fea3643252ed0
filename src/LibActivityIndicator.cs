/*
 * Implements IActivityIndicator with Unity's Handheld activity indicator: Init selects the small
 * Android style, and the other two calls start and stop the spinner.
 */
using Externs;
using UnityEngine;

public class LibActivityIndicator:IActivityIndicator
{

	void IActivityIndicator.Init ()
	{
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
	}

	void IActivityIndicator.StartAnimation ()
	{
		UnityEngine.Handheld.StartActivityIndicator ();
	}

	void IActivityIndicator.StopAnimation ()
	{
		UnityEngine.Handheld.StopActivityIndicator ();
	}

}
