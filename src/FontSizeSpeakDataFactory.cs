/*
 * Creates a font-size command from token 1, which becomes 0 when missing or not a number.
 */
using Shared.DataClass;
using Shared.DataManager;

public class FontSizeSpeakDataFactory : CustomSpeakDataFactory {
	public override CustomSpeakData CreateCustomSpeakData( SpeakDataContext context ) {

		int size = context.GetTokenInt( 1 );

		return new FontSizeSpeakData() {
			Size = size
		};
	}
}
