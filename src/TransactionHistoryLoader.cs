/*
 * Fetches a page of transaction history before the view opens, and on success opens the
 * transaction history view with the response as its data. The page number comes from the first
 * argument, or 1 by default. Both indexes start at zero. On a good response the status dialog is
 * left shown; the view hides it once its rows are filled.
 */
using UnityEngine;
using GarsaVik;
using GarsaVik.HTTPService;
using GarsaVik.AccountsInfo;

public class TransactionHistoryLoader : AbstractLoadView
{
	private int firstItemIndex=0;
	private int gameItemIndex=0;
	private int itemperPage = 10;
	private int currentPage = 1;
	public override void LoadView (params object[] pList)
	{
		if(pList != null && pList.Length > 0)
		{
			// The first argument must be a boxed int, or this cast throws.
			currentPage = (int)pList [0];
		}
		StatusDialog.Show ();
		TransactionHistoryRequest request = new TransactionHistoryRequest ();
		request.GarsaVikToken = PlayerPrefs.GetString("SESID");
		request.CurrentPage = currentPage;
		request.ItemPerPage = itemperPage;
		request.FinTxnIndex = firstItemIndex;
		request.GameTxnIndex = gameItemIndex;
		HTTPRequest mHttpRequest = new HTTPRequest ();
		mHttpRequest.requestMethod = HTTPRequestMethod.GET_TRANSACTION_HISTORY;
		mHttpRequest.requestType = HTTPRequestType.POST;
		mHttpRequest.responseCB = LoadViewListener;
		mHttpRequest.txnHistoryRequest = request;
		HTTPManager.Instance.PostRequest (mHttpRequest);
	}

	public override void LoadViewListener (HTTPResponse httpResponse)
	{
		// Clears the handler's loader reference on every response before the status is checked.
		LoadViewRequestHandler.thLoader = null;
		switch (httpResponse.responseStatus) {
		case ResponseStatus.Success:
			PickitUtils.Log ("200 : " + httpResponse.responseData.ToString());
			TransactionHistoryResponse mTxHistoryRes = TransactionHistoryResponse.JSONToTransactionHistoryResponse (httpResponse.responseData);
			if (mTxHistoryRes != null && mTxHistoryRes.TransactionList != null && mTxHistoryRes.TransactionList.Count > 0) {
				// TransactionHistory.UpdateView receives this response, fills the table and hides
				// the status dialog.
				ViewController.pInstance.LoadView (SylaTixtate.TransactionHistory.TransactionHistory, ViewLoadProperty.ViewSwitchData (mTxHistoryRes));
				IsLoadViewProcessed = true;
				return;
			} else {
				ViewController.pInstance.LoadViewErrorHandler (LoadViewError.InvalidData, httpResponse);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
            ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError,httpResponse);
			break;
		}
		// Failure paths hide the dialog here and still mark the load as processed.
		StatusDialog.Hide ();
		IsLoadViewProcessed = true;
	}
}
