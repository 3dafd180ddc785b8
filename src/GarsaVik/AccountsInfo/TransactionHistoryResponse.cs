/*
 * Parses a transaction-history JSON response into the token, two transaction indexes, paging
 * information and a list of TransactionInfo entries. JSONToTransactionHistoryResponse reads the
 * token, indexes and entries from the parsed node and passes the same raw string to
 * Paging.JSONToPaging.
 */
using System.Collections.Generic;
using SimpleJSON;
using GarsaVik.Payment;

namespace GarsaVik.AccountsInfo{
public class TransactionHistoryResponse{
 string garsaVikToken;
 int ftxnsidx;
 int utxnsidx;
    List<TransactionInfo> txnList;
 Paging pageInfo;
    PageData pageData;

 public TransactionHistoryResponse()	{}
 public Paging PageInfo{
  set{this.pageInfo=value;}
  get{return this.pageInfo;}
 }
 public string GarsaVikToken{
  set{this.garsaVikToken=value;}
  get{return garsaVikToken;}
 }
 public int FinTxnIndex{
  set{this.ftxnsidx=value;}
  get{return this.ftxnsidx;}
 }
 public int GameTxnIndex{
  set{this.utxnsidx=value;}
  get{return utxnsidx;}
 }

 public List<TransactionInfo> TransactionList{
        get {return this.txnList;}
        set {this.txnList = value;}
    }   

    public PageData PageData{
        get{return this.pageData;}
        set{this.pageData = value;}
    }    

 public static TransactionHistoryResponse JSONToTransactionHistoryResponse(string jsonData){
  TransactionHistoryResponse resp = new TransactionHistoryResponse();
  // A null input returns null rather than an empty response. Keys whose node compares equal to
  // null fall back to null strings or zero indexes.
  if(jsonData != null){
   JSONNode tmpNode = JSONNode.Parse(jsonData);   

   resp.GarsaVikToken = (tmpNode["garsaVikToken"]==null)?null:tmpNode["garsaVikToken"].Value;
   resp.PageInfo = Paging.JSONToPaging(jsonData);
   resp.FinTxnIndex  = (tmpNode["ftxnsidx"]==null)? 0 :tmpNode["ftxnsidx"].AsInt;
   resp.GameTxnIndex = (tmpNode["utxnsidx"]==null)? 0 :tmpNode["utxnsidx"].AsInt;	 

   // Only entries with a trd key become TransactionInfo objects, with each field copied as its raw
   // string value. TransactionList stays null when the txn array is absent, empty or yields no
   // entries, so readers must check for null rather than for an empty list.
   if(tmpNode["txn"]!=null){
    JSONArray txnNodes = tmpNode["txn"].AsArray;
    if(txnNodes.Count>0){
     List<TransactionInfo> temptxnList = new List<TransactionInfo>();
     foreach(JSONNode txnNode in txnNodes)  
     {
      if(txnNode["trd"]!=null){
       TransactionInfo txnInfo = new TransactionInfo();
       txnInfo.TxnRefId = (txnNode["trd"]==null)?null:txnNode["trd"].Value;
       txnInfo.TxnDate = (txnNode["td"]==null)?null:txnNode["td"].Value;
       txnInfo.TxnType = (txnNode["tt"]==null)?null:txnNode["tt"].Value;
       txnInfo.TxnAmount = (txnNode["ta"]==null)?null:txnNode["ta"].Value;
       txnInfo.CurrencyInfo.CurrencyCode = (txnNode["cc"]==null)?null:txnNode["cc"].Value;
       txnInfo.CurrencyInfo.CurrencySymbol = (txnNode["cs"]==null)?null:txnNode["cs"].Value;
       txnInfo.TxnUserAccount = (txnNode["tua"]==null)?null:txnNode["tua"].Value;
       txnInfo.TxnWalletBalance = (txnNode["ba"]==null)?null:txnNode["ba"].Value;
       temptxnList.Add(txnInfo);
      }
     }
     if(temptxnList.Count>0){
      resp.TransactionList = temptxnList;
     }
    }
   }
  }else
   return null;
  return resp;
 }
}
}
