using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Sends one Unity Analytics custom event per call, with the AnalyticsData values its caller has
/// just set.
/// </summary>
public class CustomTracking : MonoBehaviour {

	public void OpenGame()
	{
		Analytics.CustomEvent("OpenGame", new Dictionary<string, object>());
	}

	public void EcranDeSelection()
	{
		Analytics.CustomEvent("EcranDeSelection", new Dictionary<string, object>
		{
			{ "typeOfInventory", AnalyticsData._typeOfInventory }
		});
	}

	public void LoterieEnter()
	{
		Analytics.CustomEvent("LoterieEnter", new Dictionary<string, object>());
	}

	/// <summary>
	/// Spins paid and free during this visit, and where the player went.
	/// </summary>
	public void LoterieOut()
	{
		Analytics.CustomEvent("LoterieOut", new Dictionary<string, object>
		{
			{ "versScene", AnalyticsData._versSceneDepuisLoto },
			{ "compteurLotoPayante", AnalyticsData._compteurLotoPayante },
			{ "compteurLotoGratuite", AnalyticsData._compteurLotoGratuite }
		});
	}

	/// <summary>
	/// Where the player went after winning Lola in the tutorial spin.
	/// </summary>
	public void LoterieTuto()
	{
		Analytics.CustomEvent("LoterieTuto", new Dictionary<string, object>
		{
			{ "versScene", AnalyticsData._versSceneDepuisLotoTuto }
		});
	}

	public void LoterieWin(string typeOfPrize)
	{
		Dictionary<string, object> values = new Dictionary<string, object>
		{
			{ "typeDePrix", typeOfPrize }
		};
		if (typeOfPrize == "Cupcakes")
		{
			values.Add("prixCupcake", AnalyticsData._typeDePrixCupcakeGagne);
		}
		Analytics.CustomEvent("LoterieWin", values);
	}

	/// <summary>
	/// Whether the video offered after a cupcake prize was watched.
	/// </summary>
	public void LoterieConsolation()
	{
		Analytics.CustomEvent("LoterieConsolation", new Dictionary<string, object>
		{
			{ "rewardedVideoRegardee", AnalyticsData._rewardedVideoRegardee }
		});
	}

	/// <summary>
	/// Whether the free-ticket video offered on the map was watched.
	/// </summary>
	public void PopFreeLoterie()
	{
		Analytics.CustomEvent("PopFreeLoterie", new Dictionary<string, object>
		{
			{ "rewardedVideoRegardee", AnalyticsData._rewardedVideoRegardeePopUp }
		});
	}

	/// <summary>
	/// Where the purchase of the complete game was offered from.
	/// </summary>
	public void PopUpAchat(string origin)
	{
		Analytics.CustomEvent("PopUpAchat", new Dictionary<string, object>
		{
			{ "origine", origin }
		});
	}

	public void ObjectiveUnlock()
	{
		Analytics.CustomEvent("ObjectiveUnlock", new Dictionary<string, object>
		{
			{ "level", AnalyticsData._actualLevelName },
			{ "objective", AnalyticsData._objectiveNumber }
		});
	}

	public void DeathByLevel()
	{
		Analytics.CustomEvent("DeathByLevel", new Dictionary<string, object>
		{
			{ "level", AnalyticsData._actualLevelName },
			{ "numberOfDeaths", AnalyticsData._numberOfDeaths }
		});
	}
}
