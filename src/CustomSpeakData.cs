/// <summary>
/// Base for speak data whose custom actions call into the SpeakProcessorManager it carries.
/// </summary>
public abstract class CustomSpeakData : Shared.DataClass.SpeakData {
	public SpeakProcessorManager SpeakProcessorManager {
		get; set;
	}
}
