// Stand-in for the Batch offer plugin and its server. The features granted to this device are the
// references in the environment variable BATCH_OFFERS (comma-separated); which ones were redeemed
// is kept in a file beside the saved data, out of reach of "reset all data", as a server would
// remember. Answers come on a later frame, as a server's would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Batch
{
	public class Config
	{
		public string IOSAPIKey;
		public string AndroidAPIKey;
	}

	public enum FailReason
	{
		NOTHING_TO_RESTORE
	}

	public class CodeErrorInfo
	{
		public string Message;

		public override string ToString()
		{
			return Message;
		}
	}

	public class Feature
	{
		public string Reference;
		public string Value;
	}

	public class Resource
	{
		public string Reference;
		public int Quantity;
	}

	public class Offer
	{
		public List<Feature> Features = new List<Feature>();
		public List<Resource> Resources = new List<Resource>();
	}

	public class PushModule
	{
		public string GCMSenderID;
	}

	/// <summary>
	/// Delegate fields rather than events, so that tests can raise them too.
	/// </summary>
	public class UnlockModule
	{
		public Action<Offer> RedeemAutomaticOffer;
		public Action<List<Feature>> RestoreSuccess;
		public Action<FailReason> RestoreFailed;
		public Action<string, FailReason, CodeErrorInfo> RedeemCodeFailed;
		internal BatchPlugin plugin;

		/// <summary>
		/// Next frame: RestoreSuccess with every feature redeemed on this device, or RestoreFailed
		/// when there is none.
		/// </summary>
		public void Restore()
		{
			plugin.StartCoroutine(plugin.AnswerRestore());
		}
	}

	public class BatchPlugin : MonoBehaviour
	{
		static string RecordPath
		{
			get { return PlayerPrefs.FilePath + ".batch"; }
		}
		UnlockModule unlock;
		public PushModule Push = new PushModule();

		public UnlockModule Unlock
		{
			get
			{
				if (unlock == null)
				{
					unlock = new UnlockModule();
					unlock.plugin = this;
				}
				return unlock;
			}
		}

		/// <summary>
		/// Next frame: redeems each granted feature not redeemed before, one offer each.
		/// </summary>
		public void StartPlugin(Config config)
		{
			StartCoroutine(AnswerStart());
		}

		IEnumerator AnswerStart()
		{
			yield return null;
			List<string> redeemed = Redeemed();
			foreach (string granted in (Environment.GetEnvironmentVariable("BATCH_OFFERS") ?? "").Split(','))
			{
				string reference = granted.Trim();
				if (reference.Length == 0 || redeemed.Contains(reference))
				{
					continue;
				}
				redeemed.Add(reference);
				File.WriteAllText(RecordPath, string.Join(",", redeemed));
				Offer offer = new Offer();
				offer.Features.Add(new Feature { Reference = reference, Value = "" });
				Unlock.RedeemAutomaticOffer?.Invoke(offer);
			}
		}

		internal IEnumerator AnswerRestore()
		{
			yield return null;
			List<Feature> features = Redeemed().ConvertAll(reference => new Feature { Reference = reference, Value = "" });
			if (features.Count > 0)
			{
				Unlock.RestoreSuccess?.Invoke(features);
			}
			else
			{
				Unlock.RestoreFailed?.Invoke(FailReason.NOTHING_TO_RESTORE);
			}
		}

		static List<string> Redeemed()
		{
			return new List<string>((File.Exists(RecordPath) ? File.ReadAllText(RecordPath) : "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
