using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A chat line on the clan's wall: its author, text and likes. The like button likes it (or takes the like
	/// back), the author's name opens the author's profile.
	/// </summary>
	public class ClanWallMessageElement : MonoBehaviour, ISetupable<ClanWallMessage>
	{
		public OrderedDelegate<ClanWallMessage> liked = new OrderedDelegate<ClanWallMessage>();
		public OrderedDelegate<string> authorClicked = new OrderedDelegate<string>();

		[SerializeField] private TextContent authorName;
		[SerializeField] private TextContent text;
		[SerializeField] private TextContent likes;
		[SerializeField] private ButtonInjector likeButton;
		[SerializeField] private ButtonInjector authorButton;

		private ClanWallMessage message;

		private void Awake()
		{
			likeButton.clicked += () => liked.Invoke(message);
			authorButton.clicked += () => authorClicked.Invoke(message.Author.Id.ToString());
		}

		public void Setup(ClanWallMessage message)
		{
			this.message = message;
			authorName.Text = message.Author.Name;
			text.Text = message.Text;
			likes.Text = message.Likes.ToString();
			likeButton.Component.SetToggle(message.LikedByMe);
		}
	}
}
