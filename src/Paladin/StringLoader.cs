namespace Paladin.Language {
	// The game's en_US strings (other locales show prebuilt textures instead).
	public static class StringLoader {
		public static string getString(int id) {
			switch (id) {
				case 0: return "Stage";			// before a level's name
				case 5: return "Best Score: ";	// before the best score
				default: return string.Empty;
			}
		}
	}
}
