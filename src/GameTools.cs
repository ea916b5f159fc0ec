public static class GameTools {
	/// <summary>
	/// Shrinks a sprite wider than maxWidth to maxWidth, keeping its aspect.
	/// </summary>
	public static void AdjustSprite(UISprite sprite,int maxWidth){
		if(sprite.width<=maxWidth) return;
		sprite.height = sprite.height*maxWidth/sprite.width;
		sprite.width = maxWidth;
	}
}
