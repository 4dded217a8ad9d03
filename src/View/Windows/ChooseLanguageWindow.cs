using System;
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Content;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Lists the languages with the current one selected; choosing one tells languageSelected.
	/// </summary>
	public class ChooseLanguageWindow : Window, ISetupable<ChooseLanguageWindow.Model>
	{
		public class Model
		{
			public IEnumerable<LanguageContentModel> allLanguages;
			public LanguageContentModel currentLanguage;
		}

		public event Action<LanguageContentModel> languageSelected;

		public void Setup(Model model)
		{
		}
	}
}
