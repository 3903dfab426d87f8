/*
 * Creates shade commands from token 1 as position, token 2 as shade percent and token 3 as alpha
 * percent. The position accepts l, r or m ignoring case, and is Left otherwise.
 */
using Shared.DataClass;
using Shared.DataManager;

public class ShadeSpeakDataFactory : CustomSpeakDataFactory {
	public override CustomSpeakData CreateCustomSpeakData( SpeakDataContext context ) {

		SpeakPositionFlag position = SpeakPositionFlag.Left;
		int shadeValue = 0;
        int alphaValue = 0;
		string positionText = context.GetToken( 1, true );
		if( string.IsNullOrEmpty( positionText ) == false ) {
			switch( positionText.ToLower() ) {
				case "l":
					position = SpeakPositionFlag.Left;
					break;
				case "r":
					position = SpeakPositionFlag.Right;
					break;
				case "m":
					position = SpeakPositionFlag.Middle;
					break;
			}
		}

        // Missing or non-numeric values become 0, which later leaves the alpha amount at 1.
        shadeValue = context.GetTokenInt( 2 );
        alphaValue = context.GetTokenInt( 3 );

		return new ShadeSpeakData() {
			Position = position,
			ShadeValue = shadeValue,
			AlphaValue = alphaValue
		};
	}
}
