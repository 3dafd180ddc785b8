/*
 * Holds the data shapes for a play-field exchange and turns server JSON into them with SimpleJSON.
 * GamePlayFieldResponse.Parse is the entry point. It walks the "bands" array and hands each
 * element, turned back into a string, to PlayFieldBand.Parse. That parser does the same for its
 * "pickInfo" array through PickInfo.JsonToPickInfo, which parses "plyrs" with
 * PlayersDet.JSONToPlayers and "pi" with PickItem.JSONToPickItem. Each level parses its own
 * string, so the parsers share no state. The leaderboard types at the end only carry fields.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik;

using UnityEngine;

namespace GarsaVik.GamePlay
{
	/// <summary>
	/// Request body for a play field; the constructor sets only the token, and the other fields
	/// stay null until assigned or filled by Parse.
	/// </summary>
	[System.Serializable]
	public class GamePlayFieldRequest
	{
		public string garsaVikToken;
		public string userGameId;
		public string pref;
		public string pc;
		public string st;
		public string type;
		public GamePlayFieldRequest(string garsaVikToken)
		{
			this.garsaVikToken=garsaVikToken;
		}

		/// <summary>
		/// Returns null when the text parses to a node with no keys; otherwise each field is read
		/// through .Value, so an absent key does not stop parsing.
		/// </summary>
		public static GamePlayFieldRequest Parse(string jsonStr)
		{
			GamePlayFieldRequest response=null;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonStr);
			if (node != null && node.Count > 0)
			{
				response=new GamePlayFieldRequest(node["garsaVikToken"].Value);
				response.userGameId=node["userGameId"].Value;
				response.pref=node["pref"].Value;
				response.pc=node["pc"].Value;
				response.st=node["st"].Value;
				response.type=node["type"].Value;
			}
			return response;
		}


		
	}
	/// <summary>
	/// Player details for one pick; the lower-case fields hold the data and the properties only
	/// wrap them.
	/// </summary>
	[System.Serializable]
	public class PlayersDet
	{
		public string hn;
		public string tn;
		public string ta;
		public string pd;
		public string plp;
		public string pn;
		public string tc;
		public string oc;
		public string tj;
		public string tj2;
		public string phs;
		public string dep;

		public string ttc;
		public PlayersDet()
		{
		}
			
		public string Hn{
			set{
				hn=value;
			}
			get{
				return hn;
			}
		}
			
		public string Tn{
			set{
				tn=value;
			}
			get{
				return tn;
			}
		}
			
		public string Ta{
			set{
				ta=value;
			}
			get{
				return ta;
			}
		}
			
		public string Pd{
			set{
				pd=value;
			}
			get{
				return pd;
			}
		}
			
		public string Plp{
			set{
				plp=value;
			}
			get{
				return plp;
			}
		}
			
		public string Pn{
			set{
				pn=value;
			}
			get{
				return pn;
			}
		}
			
		public string Tc{
			set{
				tc=value;
			}
			get{
				return tc;
			}
		}

		public string Oc{
			set{
				oc = value;
			}
			get{
				return oc;
			}
		}
			
		public string Tj{
			set{
				tj=value;
			}
			get{
				return tj;
			}
		}
			
		public string Phs{
			set{
				phs=value;
			}
			get{
				return phs;
			}
				
		}

		public string Dep{
			set{
				dep=value;
			}
			get{
				return dep;
			}
		}
		public string Ttc
		{
			set{
				ttc=value;
			}
			get{
				return ttc;
			}
		}
		
		/// <summary>
		/// Returns null for null input or a keyless object. The jersey and photo values are stored
		/// as full paths built from an S3 prefix, not as the raw values sent.
		/// </summary>
		public static PlayersDet JSONToPlayers(string jsonData)
		{
			PlayersDet playersdet=null;
			if(jsonData==null)
				return playersdet;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				playersdet=new PlayersDet();
				playersdet.hn=node["hn"].Value;
				playersdet.tn=node["tn"].Value;
				playersdet.ta=node["ta"].Value;
				playersdet.pd=node["pd"].Value;
				playersdet.plp=node["plp"].Value;
				playersdet.pn=node["pn"].Value;
				playersdet.tc=node["tc"].Value;
				playersdet.oc= node["oc"].Value;
				// The != null test relies on SimpleJSON treating a missing key as equal to null,
				// so Tj is set only when "tj2" is present; the "tj" key is never read and the tj2
				// field stays unset. Example: a "tj2" of "x.png" gives Tj = GetS3Path(Jersey) +
				// "x.png".
				if(node["tj2"]!=null)
				{
					playersdet.Tj=Constants.GetS3Path(Constants.S3PATH.Jersey)+node["tj2"].Value;
				}
				// Same presence rule: Phs is the player S3 path followed by the "phs" value, and
				// it stays null when the key is absent.
				if(node["phs"]!=null)
				{
					playersdet.Phs=Constants.GetS3Path(Constants.S3PATH.Player)+node["phs"].Value;
				}
				playersdet.Dep=node["dep"].Value;
				playersdet.Ttc=node["ttc"].Value;
			}
			return playersdet;
		}

	}
	/// <summary>
	/// One pick entry with nested player and item lists, filled by JsonToPickInfo.
	/// </summary>
	[System.Serializable]
	public class PickInfo
	{
		public string ot;
		public string ppos;
		public double tpa;
		public string name;
		public string pt;
		public List<PlayersDet> plyrs;
		public int rid, cid;
		public List<PickItem> pi;
		public string e1;
		public string e2;
		public AdditionPickInfo ap;
		public double pvn;
		public double pvd;
		public string pv;

		public PickInfo()
		{
		}
		
		public string Ot{
			set{
				ot=value;
			}
			get{
				return ot;
			}
		}

		public string Ppos{
			set{
				ppos=value;
			}
			get{
				return ppos;
			}
		}
		
		public double Tpa{
			set{
				tpa=value;
			}
			get{
				return tpa;
			}
		}
		public string Name{
			set{
				name=value;
			}
			get{
				return name;
			}
		}
		
		public List<PlayersDet> Plyrs{
			set{
				plyrs=value;
			}
			get{
				return plyrs;
			}
		}
		
		public List<PickItem> Pi{
			set{
				pi=value;
			}
			get{
				return pi;
			}
		}
		public int Rid
		{
			set{
				rid=value;
			}
			get{
				return rid;
			}
		}
		public int Cid{
			set{
				cid=value;
			}
			get{
				return cid;
			}
		}
		public string Pv
		{
			set{
				pv=value;
			}
			get{
				return pv;
			}
		}

		/// <summary>
		/// Returns null for null input or a keyless object. Most keys are read only when present,
		/// so absent ones leave the field defaults: null strings, zero numbers and null lists. e1,
		/// e2, pvn and pvd are read without a presence check.
		/// </summary>
		public static PickInfo JsonToPickInfo(string jsonData)
		{
			PickInfo pickinfo=null;
			if(jsonData==null)
				return pickinfo;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonData);
			if (node != null && node.Count > 0)
			{
				pickinfo=new PickInfo();
				if(node["ot"]!=null)
				{
					pickinfo.Ot=node["ot"].Value;
				}
				if(node["ppos"]!=null)
				{
					pickinfo.Ppos=node["ppos"].Value;
				}
				if(node["tpa"]!=null)
				{
					pickinfo.Tpa=node["tpa"].AsDouble;
				}
				if(node["name"]!=null)
				{
					pickinfo.Name=node["name"].Value;
				}
				if(node["pt"]!=null)
				{
					pickinfo.pt=node["pt"].Value;
				}
				if(node["plyrs"]!=null)
				{
					// An empty or non-array "plyrs" leaves Plyrs null rather than an empty list.
					// Each element is turned back into text and parsed alone, so an element with
					// no keys adds a null entry.
					SimpleJSON.JSONArray array = node["plyrs"].AsArray;
					if (array != null && array.Count>0)
					{
						List<PlayersDet> playersdet=new List<PlayersDet>();
						
						foreach (SimpleJSON.JSONNode item in array) 
						{
							playersdet.Add(PlayersDet.JSONToPlayers(item.ToString()));
						}
						pickinfo.Plyrs=playersdet;
					}
				}
				if(node["pi"]!=null)
				{
					// Same pattern for "pi": the list is null when the array is empty, otherwise
					// it holds one PickItem per element in array order.
					SimpleJSON.JSONArray array = node["pi"].AsArray;
					if (array != null && array.Count>0)
					{
						List<PickItem> pickItem=new List<PickItem>();
						
						foreach (SimpleJSON.JSONNode item in array) 
						{
							pickItem.Add(PickItem.JSONToPickItem(item.ToString()));

						}
						pickinfo.Pi=pickItem;
					}
				}
				if(node["rid"]!=null)
				{
					pickinfo.Rid=node["rid"].AsInt;
				}
				if(node["cid"]!=null)
				{
					pickinfo.Cid=node["cid"].AsInt;
				}
					pickinfo.e1= node["e1"].Value;
					pickinfo.e2= node["e2"].Value;
					// ap is parsed from the nested object's JSON text by AdditionPickInfo.Parse.
					if(node["ap"]!=null)
					{
						pickinfo.ap=AdditionPickInfo.Parse(node["ap"].ToString());
					}
				pickinfo.pvn=node["pvn"].AsDouble;
				pickinfo.pvd=node["pvd"].AsDouble;
				if(node["pv"]!=null)
				{
					pickinfo.pv=node["pv"].Value;
				}
			}
			return pickinfo;
		}
		
	}
	/// <summary>
	/// One band of the play field, carrying its own list of picks.
	/// </summary>
	[System.Serializable]
	public class PlayFieldBand
	{
		public string id;
		public int oid;
		public string name;
		public string bimg;
		public int rc;
		public int cc;
		public List<PickInfo> pickInfo;
		public bool isExpanded;
		public string bInfo;
		public string tn;
		
		public PlayFieldBand()
		{
		}

		/// <summary>
		/// Returns null for a keyless object. isExpanded stays false unless the key is present, and
		/// pickInfo stays null for a missing or empty array.
		/// </summary>
		public static PlayFieldBand Parse(string jsonStr)
		{
			PlayFieldBand bands=null;
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonStr);
			if (node != null && node.Count > 0)
			{
				bands=new PlayFieldBand();
				bands.id=node["id"].Value;
				bands.oid=node["oid"].AsInt;
				bands.name=node["name"].Value;
				bands.rc=node["rc"].AsInt;
				bands.cc=node["cc"].AsInt;
				if(node["isExpanded"]!=null)
				{
					bands.isExpanded=node["isExpanded"].AsBool;
				}
				bands.bInfo=node["bInfo"].Value;
				if(node["pickInfo"]!=null)
				{
					SimpleJSON.JSONArray array = node["pickInfo"].AsArray;
					if (array != null && array.Count>0)
					{
						bands.pickInfo=new List<PickInfo>();
						
						foreach (var item in array) 
						{
							bands.pickInfo.Add(PickInfo.JsonToPickInfo(item.ToString()));
						}
					}
				}
				bands.tn=node["tn"].Value;
				bands.bimg=node["bimg"].Value;
			}
			return bands;
		}		
		
	}

	[System.Serializable]
	public class GamePlayFieldResponse
	{
		public string pc;
		public string bUrl;
		public string type;
		public List<PlayFieldBand> bands;

		public GamePlayFieldResponse()
		{
		}
		/// <summary>
		/// Unlike the other parsers here, this one returns an object with every field unset, not
		/// null, when the text parses to a node with no keys. A null check on the result therefore
		/// cannot detect an empty reply; bands is null in that case.
		/// </summary>
		public static GamePlayFieldResponse Parse(string jsonStr)
		{
			GamePlayFieldResponse response=new GamePlayFieldResponse();
			SimpleJSON.JSONNode node = SimpleJSON.JSONNode.Parse(jsonStr);
			if (node != null && node.Count > 0)
			{
				response=new GamePlayFieldResponse();
				response.pc=node["pc"].Value;
				response.bUrl=node["bUrl"].Value;
				response.type=node["type"].Value;
				// Each band element is turned back into a JSON string and parsed by
				// PlayFieldBand.Parse; a missing or empty array leaves bands null.
				if(node["bands"]!=null)
				{
					SimpleJSON.JSONArray array = node["bands"].AsArray;
					if (array != null && array.Count>0)
					{
						response.bands=new List<PlayFieldBand>();
						
						foreach (var item in array) 
						{
							response.bands.Add(PlayFieldBand.Parse(item.ToString()));
						}
					}
				}
			}
			return response;
		}
	}
	/// <summary>
	/// Leaderboard row; the public fields and [Serializable] make it usable with Unity's
	/// serializer.
	/// </summary>
	[System.Serializable]
	public class GameLeaders
	{
		public string imgurl;
		public string score;
		public string rank;
		public string name;
		public string pays;
		public bool currentuser;
		
		public GameLeaders()
		{
		}
	}
	/// <summary>
	/// Leaderboard reply holding the ranked rows; plain fields with no parsing logic.
	/// </summary>
	[System.Serializable]
	public class GameLeaderBoardResponse
	{
		public string cs;
		public string userGameId;
		public int mlindex;
		public List<GameLeaders> ranks;
		
		public GameLeaderBoardResponse()
		{
			
		}
	}
}
