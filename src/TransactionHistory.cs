/*
 * Shows a paged list of transactions in a scrollable table and fetches more pages as the user
 * scrolls. UpdateView receives the first response, stores it, copies its page info into the
 * pagination manager and adds each transaction as a row. StartState hooks the scroll-end event.
 * That event requests the next page over HTTP with the stored indexes, and the reply goes through
 * the same fill path. The status dialog also acts as a busy flag: a page request only starts while
 * it is hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using GarsaVik;
using GarsaVik.Payment;
using GarsaVik.HTTPService;
using GarsaVik.AccountsInfo;

public class TransactionHistory : GarsaVik.GarsaVikSceneManager
{
	public UITable TransactionHistoryGrid;
	public PaginationManager transactionHistoryPagination;

	/// <summary>
	/// Fallback indexes of zero, sent only while no response has been stored yet.
	/// </summary>
	private int firstItemIndex=0;
	private int gameItemIndex=0;
	int itemperPage = 10;
	/// <summary>
	/// Latest response; its FinTxnIndex and GameTxnIndex are sent with the next page request.
	/// </summary>
	private TransactionHistoryResponse mTxHistoryRes;
	

	private void Awake()
	{
		ViewController.pInstance.GarsaVikSceneManager = this;
		this.IsLevelProcessed = true;
	}
	public override void StartState (object data)
	{
		transactionHistoryPagination.PaginationAccessnextItems += new PaginationManager.AccessnextItems (OnScrillViewReachEnd);
	}
	public override UpdateViewStatus UpdateView (ViewID view, object data)
	{
		if(view == SylaTixtate.TransactionHistory.TransactionHistory)
		{
			// A null payload is reported as invalid data, and the view fails instead of showing an
			// empty table.
			if(data == null)
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData,data);
				return UpdateViewStatus.Failed;
			}
			FillTransactionHistory(data as GarsaVik.AccountsInfo.TransactionHistoryResponse);
			// Resets the scroll wheel factor to its base of 0.25, which OnScrillViewReachEnd
			// raises as pages load.
			this.transactionHistoryPagination.draggablePanel.scrollWheelFactor = 0.25f;
			return UpdateViewStatus.Complete;
		}
		return UpdateViewStatus.Failed;
	}
	public override void OnClickBackListener ()
	{
		ViewController.pInstance.LoadPreviousView();
	}

	void FillTransactionHistory(GarsaVik.AccountsInfo.TransactionHistoryResponse data)
	{
		mTxHistoryRes = data;
		// The page info must be set here because OnScrillViewReachEnd reads its Np to decide which
		// page to ask for next.
		this.transactionHistoryPagination.pageInfo = data.PageInfo;
		FillTransactionHistory(data.TransactionList);
	}

	void FillTransactionHistory(List<GarsaVik.Payment.TransactionInfo> txnInfoList)
	{
		// With no grid, no rows are added and the status dialog stays shown.
		if(TransactionHistoryGrid != null)
		{
			foreach(TransactionInfo item in txnInfoList)
			{
				transactionHistoryPagination.AddData (this, item, null, null);
			}

			transactionHistoryPagination.StartPagination ();

			IsLevelProcessed = true;
			// Hiding the dialog lets the next scroll-end event send a request again.
			StatusDialog.Hide ();
		}
	}

	void ReqTransctionHistory(int page)
	{
		StatusDialog.Show ();
		TransactionHistoryRequest request = new TransactionHistoryRequest ();
		request.GarsaVikToken = PlayerPrefs.GetString("SESID");
		request.CurrentPage = page;
		request.ItemPerPage = itemperPage;
		// After a response has been stored, paging continues from its indexes; before that, it
		// starts from zero.
		if(mTxHistoryRes!=null){
			request.FinTxnIndex = mTxHistoryRes.FinTxnIndex;
			request.GameTxnIndex =  mTxHistoryRes.GameTxnIndex;
		}else{
			request.FinTxnIndex = firstItemIndex;
			request.GameTxnIndex = gameItemIndex;
		}
		HTTPRequest mHttpRequest = new HTTPRequest ();
		mHttpRequest.requestMethod = HTTPRequestMethod.GET_TRANSACTION_HISTORY;
		mHttpRequest.requestType = HTTPRequestType.POST;
		mHttpRequest.responseCB = TransactionHistoryListener;
		mHttpRequest.txnHistoryRequest = request;
		HTTPManager.Instance.PostRequest (mHttpRequest);
	}

	void TransactionHistoryListener(HTTPResponse httpResponse)
	{
		switch(httpResponse.responseStatus) {
		case ResponseStatus.Success:
			PickitUtils.Log ("200 : " + httpResponse.responseData.ToString());
			// This local shadows the field, but the field is still updated inside
			// FillTransactionHistory.
			TransactionHistoryResponse mTxHistoryRes = TransactionHistoryResponse.JSONToTransactionHistoryResponse(httpResponse.responseData);
			if(mTxHistoryRes != null && mTxHistoryRes.TransactionList != null && mTxHistoryRes.TransactionList.Count > 0)
			{
				FillTransactionHistory(mTxHistoryRes);
				// Returns early because the fill path has already hidden the status dialog.
				return;
			}
			else
			{
				ViewController.pInstance.LoadViewErrorHandler(LoadViewError.InvalidData,httpResponse);
			}
			break;
		case ResponseStatus.Fail:
		case ResponseStatus.ServerError:
			ViewController.pInstance.LoadViewErrorHandler(LoadViewError.Server_ServerError,httpResponse);
			break;
		}
		StatusDialog.Hide ();
	}
	public void OnScrillViewReachEnd()
	{
		// Np of 0 means there is no next page. A request is sent only while no dialog is active,
		// which keeps it to one at a time, and only if the table already has rows.
		if(transactionHistoryPagination.pageInfo.Np != 0)
		if(!StatusDialog.pIsActive)
		{
			List<Transform> list = TransactionHistoryGrid.GetChildList ();
			if (list != null && list.Count > 0) {
				ReqTransctionHistory (transactionHistoryPagination.pageInfo.Np);
			}
			// The factor grows with the page number even when no request is sent; for example, Np
			// 3 gives 0.25 + 3 × 0.03 = 0.34.
			transactionHistoryPagination.draggablePanel.scrollWheelFactor = 0.25f + transactionHistoryPagination.pageInfo.Np * 0.03f;
		}
	}
}
