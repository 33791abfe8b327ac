/*
 * Relays analytics calls to a list of targets, adding the player's current level and three
 * resource balances to every event before sending. At construction it subscribes to the
 * resources-updated signal. Each later resource change becomes one Received or Spent event per
 * changed resource type, sent through the same enrichment path. UnityAnalyticsTarget forwards user
 * IDs and events to Unity Analytics and leaves initialization and revenue empty.
 */
using Zendenor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using Zenject;

namespace RagnaCycle
{
	public class RagnaAnalyticsManager : IAnalyticsManager
	{
		private PlayerModel playerModel;
		private ResourcesModel<ResourcesVO> resourcesModel;
		private ModelSignal.ResourcesModelResourcesUpdatedSignal resourcesUpdatedSignal;

		/// <summary>
		/// Replaced by the constructor argument, so RegisterTarget adds to the same list object
		/// that was passed in.
		/// </summary>
		public List<IAnalyticsTarget> targets = new List<IAnalyticsTarget>();

		public RagnaAnalyticsManager(List<IAnalyticsTarget> _targets, PlayerModel playerModel, ResourcesModel<ResourcesVO> resourcesModel,
			ModelSignal.ResourcesModelResourcesUpdatedSignal resourcesUpdatedSignal)
		{
			targets = _targets;
			this.playerModel = playerModel;
			this.resourcesModel = resourcesModel;
			this.resourcesUpdatedSignal = resourcesUpdatedSignal;

			// Subscribing here means resource changes are logged from the moment the manager
			// exists; the finalizer removes the handler.
			this.resourcesUpdatedSignal += OnResourcesUpdatedSignal;
		}

		~RagnaAnalyticsManager()
		{
			resourcesUpdatedSignal -= OnResourcesUpdatedSignal;
		}

		#region IAnalyticsManager
		public void IdentifyUser(string userId)
		{
			for (int i = 0; i < targets.Count; ++i)
			{
				targets[i].IdentifyUser(userId);
			}
		}

		/// <summary>
		/// Only non-default arguments are sent; for example, value int.MinValue means "no value", so
		/// a spend of one unit, -1, is logged with its amount.
		/// </summary>
		public void LogEvent(string eventName, string message = "", int value = int.MinValue, string id = "")
		{
			IDictionary<string, object> data = new Dictionary<string, object>();

			if (!string.IsNullOrEmpty(message))
			{
				data["Message"] = message;
			}

			// int.MinValue is the marker, so a real value of int.MinValue is dropped from the
			// event.
			if (value != int.MinValue)
			{
				data["Value"] = value;
			}

			if (!string.IsNullOrEmpty(id))
			{
				// An id of 7 is sent as "Id_7".
				data["Id"] = string.Format("Id_{0}", id);
			}

			LogEvent(eventName, data);
		}

		/// <summary>
		/// The same dictionary object, including one the caller owns, gains the extra keys and is
		/// handed to every target in turn; caller keys named CurrentLevel or CurrentSC1Amount,
		/// CurrentSC2Amount or CurrentHCAmount are overwritten.
		/// </summary>
		public void LogEvent(string eventName, IDictionary<string, object> data)
		{
			if (data == null)
			{
				data = new Dictionary<string, object>();
			}

			//Add user level
			if (playerModel != null)
			{
				data["CurrentLevel"] = playerModel.Level.Value;
			}

			//Add current resources
			if (resourcesModel != null)
			{
				data["CurrentSC1Amount"] = resourcesModel.Resources.Value.Get(ResourceType.Soft1);
				data["CurrentSC2Amount"] = resourcesModel.Resources.Value.Get(ResourceType.Soft2);
				data["CurrentHCAmount"] = resourcesModel.Resources.Value.Get(ResourceType.Premium);
			}

			for (int i = 0; i < targets.Count; ++i)
			{
				targets[i].LogEvent(eventName, data);
			}
		}

		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			for (int i = 0; i < targets.Count; ++i)
			{
				targets[i].LogRevenue(productId, price, currency, receipt, signature);
			}
		}

		public void RegisterTarget(IAnalyticsTarget target)
		{
			if (target != null)
			{
				targets.Add(target);
			}
			else
			{
				Debug.LogError("target is null");
			}
		}
		#endregion

		public void OnResourcesUpdatedSignal(ResourcesVO delta, ResourcesReason reason, int id, bool firstHCSpent)
		{
			// Changes made while initializing the user are not reported as received or spent.
			if (reason == ResourcesReason.UserInitialization)
			{
				return;
			}

			// Index i is cast to ResourceType, so delta.Resources must be ordered like the enum. A
			// Soft1 entry of -50 with id 7 logs SC1_Spent with Message set to the reason name,
			// Value -50 and Id "Id_7"; a zero entry logs nothing.
			for (int i = 0; i < delta.Resources.Count; ++i)
			{
				int value = delta.Resources[i];

				if (value > 0)
				{
					switch ((ResourceType)i)
					{
						case ResourceType.Premium:
							LogEvent("HC_Received", reason.ToString(), value, id.ToString());
							break;
						// Special1 and NumberOfResources entries are never logged, whether
						// positive or negative.
						case ResourceType.Special1:
							break;
						case ResourceType.Soft1:
							LogEvent("SC1_Received", reason.ToString(), value, id.ToString());
							break;
						case ResourceType.Soft2:
							LogEvent("SC2_Received", reason.ToString(), value, id.ToString());
							break;
						case ResourceType.NumberOfResources:
							break;
					}
				}
				else if (value < 0)
				{
					switch ((ResourceType)i)
					{
						case ResourceType.Premium:
							// A separate event name marks the first premium-currency spend.
							if(firstHCSpent)
							{
								LogEvent("HC_Spent_First", reason.ToString(), value, id.ToString());
							}
							else
							{
								LogEvent("HC_Spent", reason.ToString(), value, id.ToString());
							}
							break;
						case ResourceType.Special1:
							break;
						case ResourceType.Soft1:
							LogEvent("SC1_Spent", reason.ToString(), value, id.ToString());
							break;
						case ResourceType.Soft2:
							LogEvent("SC2_Spent", reason.ToString(), value, id.ToString());
							break;
						case ResourceType.NumberOfResources:
							break;
					}
				}
			}
		}
	}

	public class UnityAnalyticsTarget : IAnalyticsTarget
	{
		#region IAnalyticsTarget
		public void IdentifyUser(string userId)
		{
			Analytics.SetUserId(userId);
		}

		public void Init(string appId)
		{
			
		}

		public void LogEvent(string eventName, IDictionary<string, object> data)
		{
			Analytics.CustomEvent(eventName, data);
		}

		public void LogRevenue(string productId, decimal price, string currency, string receipt, string signature)
		{
			
		}
		#endregion
	}
}
