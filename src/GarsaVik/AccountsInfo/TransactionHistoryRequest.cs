/*
 * Holds paging and index values for a transaction-history request and serializes them through
 * ToJSON into a JSON object string.
 */
using SimpleJSON;

namespace GarsaVik.AccountsInfo{
public class TransactionHistoryRequest{
 string garsaVikToken;
 int currentPage;
    int itemPerPage;
 int ftxnsidx;
 int utxnsidx;
 Paging pageInfo;

 public TransactionHistoryRequest()	{
 }
 public int CurrentPage{
  set{this.currentPage=value;}
  get{return currentPage;}
 }
 public int ItemPerPage{
  set{this.itemPerPage=value;}
  get{return itemPerPage;}
 }
 public string GarsaVikToken{
  set{this.garsaVikToken=value;}
  get{return garsaVikToken;}
 }
 public int FinTxnIndex{
  set{this.ftxnsidx=value;}
  get{return ftxnsidx;}
 }
 public int GameTxnIndex{
  set{this.utxnsidx=value;}
  get{return utxnsidx;}
 }
 public string ToJSON{ 
  get{
   // The token key is left out when it is null. Every number is written as a JSON string, for
   // example cp as "2".
   JSONNode tmpNode = JSONNode.Parse("{}");
   if(garsaVikToken != null)
    tmpNode.Add("garsaVikToken",garsaVikToken);
   tmpNode.Add("ipp",ItemPerPage.ToString());
   tmpNode.Add("cp",CurrentPage.ToString());
   
   tmpNode.Add("ftxnsidx",FinTxnIndex.ToString());
   tmpNode.Add("utxnsidx",GameTxnIndex.ToString());
   return tmpNode.ToString();
  }
 }
}
}
