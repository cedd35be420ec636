using System;
using UnityEngine;

/// <summary>A limited offer, running offerMinutes from the scene's start.</summary>
public class TimerOfferController : MonoBehaviour {

	[SerializeField]
	private int offerMinutes = 60;
	private DateTime start = DateTime.Now;

	public bool OfferHasExpired () {
		return DateTime.Now >= start.AddMinutes (offerMinutes);
	}
}
