/*
 * Adapts the shared factory contract to client-side speak data: CreateSpeakData forwards to
 * CreateCustomSpeakData, which subclasses override to parse their tokens.
 */
using Shared.DataClass;
using Shared.DataManager;

public abstract class CustomSpeakDataFactory : SpeakDataFactory {
    public override SpeakData CreateSpeakData(SpeakDataContext context) {

        //CreateCustomSpeakData(context)を走らせる
        CustomSpeakData data = CreateCustomSpeakData(context);
        return data;
    }

    public virtual CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {
        // Unless overridden, this returns null, so the base factory yields no command.
        return null;
    }
}

/// <summary>
/// Generic variant for commands that take no arguments: it ignores the context and returns a fresh
/// T.
/// </summary>
public abstract class CustomSpeakDataFactory<T> : CustomSpeakDataFactory where T : CustomSpeakData, new() {
    public override CustomSpeakData CreateCustomSpeakData(SpeakDataContext context) {
        return new T();
    }
}
