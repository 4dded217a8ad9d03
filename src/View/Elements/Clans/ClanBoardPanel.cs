using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The clan's board: its messages, newest first, and the writing of a new one. The write button asks for a
	/// draft (writeOnBoard); the draft given back (WriteBoardMessage) is edited in the input, and its send button
	/// claims it (claimWrite) with the text typed.
	/// </summary>
	public class ClanBoardPanel : MonoBehaviour, ISetupable<List<ClanBoardMessageModel>>
	{
		public OrderedDelegate writeOnBoard = new OrderedDelegate();
		public OrderedDelegate<ClanBoardMessageModel> claimWrite = new OrderedDelegate<ClanBoardMessageModel>();
		public OrderedDelegate<ClanBoardMessageModel> delete = new OrderedDelegate<ClanBoardMessageModel>();

		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private ClanBoardMessageElement messagePrefab;
		[SerializeField] private ButtonInjector writeButton;
		[SerializeField] private GameObject writing;
		[SerializeField] private KeyboardInputInjector input;
		[SerializeField] private ButtonInjector sendButton;

		private List<ClanBoardMessageModel> board;
		private ClanBoardMessageModel draft;

		private void Awake()
		{
			writeButton.clicked += writeOnBoard;
			sendButton.clicked += OnSendButtonClicked;
		}

		public void Setup(List<ClanBoardMessageModel> board)
		{
			this.board = board;
			ReloadModel();
		}

		/// <summary>
		/// The board tab is opened: the messages are shown as the board holds them now.
		/// </summary>
		public void OnEnter()
		{
			ReloadModel();
		}

		public void WriteBoardMessage(ClanBoardMessageModel model)
		{
			draft = model;
			input.Component.Text = model.Message;
			writing.SetActive(true);
		}

		/// <summary>
		/// Shows the board's messages again; a draft being written is dropped.
		/// </summary>
		public void ReloadModel()
		{
			draft = null;
			writing.SetActive(false);
			virtualGroup.Clear();
			for (int i = board.Count - 1; i >= 0; i--)
			{
				virtualGroup.AddWithSetupable<ClanBoardMessageElement, ClanBoardMessageModel>(messagePrefab, board[i], (m, e) =>
					e.OnCreated.Add((_g, _e, _go) => _go.GetComponent<ClanBoardMessageElement>().delete += delete));
			}
			virtualGroup.NotifyElementListChanged();
		}

		private void OnSendButtonClicked()
		{
			if (draft == null)
			{
				return;
			}
			draft.Update(input.Component.Text);
			writing.SetActive(false);
			claimWrite.Invoke(draft);
		}
	}
}
