/*
 * Maps a generic type argument to the JSON parser written for that exact type. ParseJsonObject<T>
 * compares typeof(T) with a long, fixed list of concrete types, one after another. On the first
 * exact match it calls the static ParseJsonObject of the helper class named after the type's full
 * path, with dots turned into underscores, and passes the string and the isShorten flag through
 * unchanged. If the helper fails, the method returns false and leaves the out value at default(T);
 * if it succeeds, the parsed object goes back to T through Convert.ChangeType and the method
 * returns true. Nothing is cached or shared between calls, and a T that matches no listed type
 * also yields false.
 */
using System;
using Shared;
namespace Shared {
	public partial class JsonDeserializer {
		/// <summary>
		/// Returns true only when T is one of the listed types and that type's parser reports
		/// success, so callers must test the result before using the out value. isShorten defaults
		/// to true when the argument is omitted; this method never reads it and only hands it to
		/// the chosen helper, so any effect it has comes from that helper. Example:
		/// ParseJsonObject&lt;Shared.Ping.Request&gt;(json, out var req) runs only the
		/// Shared.Ping.Request branch and calls
		/// JsonDeserializer_Shared_Ping_Request.ParseJsonObject(json, out obj, true).
		/// </summary>
		public static bool ParseJsonObject<T>(string jsonString, out T deserializedObject, bool isShorten = true){
			// Assigning default(T) first satisfies the out-parameter rule on every return path,
			// including the final fall-through. It also gives callers a defined value on failure:
			// null when T is a class, a zeroed value when T is a struct. A branch overwrites it
			// only after its helper has reported success.
			deserializedObject = default(T);
			// typeof(T) is evaluated once here and reused by every test below. Each test compares
			// Type objects with ==, so only an exact match counts. A class derived from a listed
			// type, an interface, a Nullable wrapper, an array or a List of a listed type all fail
			// every test and reach the closing return false.
			Type objType = typeof(T);
			// Tests run top to bottom and the first equal type returns at once. The position of a
			// branch therefore decides only how many comparisons come before it, not which parser
			// runs. A second block for a type already tested above could never be reached.
			if (objType == typeof(Shared.BaseSocketItem.BaseRequest)){
				// obj has no initialiser because the helper's out parameter must assign it. Its
				// static type is the exact branch type, which lets the non-generic helper be
				// called without knowing T.
				Shared.BaseSocketItem.BaseRequest obj;
				// The helper reports success as a bool and this test branches on a false result.
				// Whatever the helper left in obj on failure is discarded, because
				// deserializedObject is assigned only after the test passes.
				if( JsonDeserializer_Shared_BaseSocketItem_BaseRequest.ParseJsonObject(jsonString, out obj, isShorten) == false){
					// Returning false here, instead of falling through, means a recognised type
					// whose JSON fails to parse is never retried against any other branch. The
					// caller sees the same false it would get for an unknown T; only the out
					// value, still default(T), is common to both.
					return false;
				}
				// In this branch T and Shared.BaseSocketItem.BaseRequest are the same type, but
				// the compiler cannot prove that for a generic T, so the value travels through
				// object. Convert.ChangeType returns an object unchanged when its runtime type
				// equals the target and it is not IConvertible, and returns null for a null value
				// when the target is a reference type. The (T) cast then only rechecks the
				// reference or unboxes.
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				// Both outcomes of a matched branch return, so after a match no later test runs
				// for that call, whether the parse succeeded or not.
				return true;
			}
			// BaseRequest and BaseResponse are tested by equality, not IsAssignableFrom. A type
			// that derived from either of them would not be caught here and would need its own
			// branch to be parsed.
			if (objType == typeof(Shared.BaseSocketItem.BaseResponse)){
				Shared.BaseSocketItem.BaseResponse obj;
				// The helper name follows the type path: Shared.BaseSocketItem.BaseResponse
				// becomes JsonDeserializer_Shared_BaseSocketItem_BaseResponse. Renaming or moving
				// a listed type means changing the typeof test, the local's type and this helper
				// name together.
				if( JsonDeserializer_Shared_BaseSocketItem_BaseResponse.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				// ChangeType compares the runtime type of obj with T. If a helper handed back an
				// instance of a subclass, the two types would differ, ChangeType would look for
				// IConvertible, and an object that is not IConvertible would make it throw
				// InvalidCastException instead of the method returning false.
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Shared.DataClass branches keep the namespace in the helper name, so
			// Shared.DataClass.AnnounceTitle is parsed by
			// JsonDeserializer_Shared_DataClass_AnnounceTitle. A bare AnnounceTitle declared in
			// another namespace would be a different type and would not match.
			if (objType == typeof(Shared.DataClass.AnnounceTitle)){
				Shared.DataClass.AnnounceTitle obj;
				if( JsonDeserializer_Shared_DataClass_AnnounceTitle.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AnnounceContent has its own branch and helper, separate from AnnounceTitle. T must
			// name the exact type the JSON describes; choosing the neighbouring type runs a
			// different parser on the same string.
			if (objType == typeof(Shared.DataClass.AnnounceContent)){
				Shared.DataClass.AnnounceContent obj;
				if( JsonDeserializer_Shared_DataClass_AnnounceContent.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AvatarSkinData is the fifth test, so a call for it first fails the four comparisons
			// above. Every branch pays for the tests that precede it, which is why lookups near
			// the top are cheapest.
			if (objType == typeof(Shared.DataClass.AvatarSkinData)){
				Shared.DataClass.AvatarSkinData obj;
				if( JsonDeserializer_Shared_DataClass_AvatarSkinData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Like the other branches, this one forwards isShorten untouched, so two calls for
			// AvatarAdventurePortraitInfo that differ only in that flag reach the same helper and
			// differ only in what the helper does with it.
			if (objType == typeof(Shared.DataClass.AvatarAdventurePortraitInfo)){
				Shared.DataClass.AvatarAdventurePortraitInfo obj;
				if( JsonDeserializer_Shared_DataClass_AvatarAdventurePortraitInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Challenge data types follow one after another but are not handled as a family.
			// Each one is matched by its own equality test against the Type object, never by a
			// name prefix.
			if (objType == typeof(Shared.DataClass.ChallengeMissionListData)){
				Shared.DataClass.ChallengeMissionListData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeMissionListData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ChallengeMissionMiniData and ChallengeMissionListData are distinct Type objects. A
			// string produced for one can only be parsed through the branch of the type the caller
			// names in T.
			if (objType == typeof(Shared.DataClass.ChallengeMissionMiniData)){
				Shared.DataClass.ChallengeMissionMiniData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeMissionMiniData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Each branch declares obj with its own branch type, so the locals in different blocks
			// never collide even though they share a name; each block is a separate scope.
			if (objType == typeof(Shared.DataClass.ChallengeMissionRefineData)){
				Shared.DataClass.ChallengeMissionRefineData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeMissionRefineData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ChallengeUserRefineData is checked ninth. Adding a new type above this block would
			// push it, and every block below it, one comparison further down without changing
			// which helper it calls.
			if (objType == typeof(Shared.DataClass.ChallengeUserRefineData)){
				Shared.DataClass.ChallengeUserRefineData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeUserRefineData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Challenge reward type is parsed on its own. Request or response types that
			// contain it are reached through their own branches, and those branches call their own
			// helpers instead of this one.
			if (objType == typeof(Shared.DataClass.ChallengeRewardData)){
				Shared.DataClass.ChallengeRewardData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ChallengeRuleRefineData is the twelfth test: a call for it fails the comparisons
			// against the eleven types above before this one matches.
			if (objType == typeof(Shared.DataClass.ChallengeRuleRefineData)){
				Shared.DataClass.ChallengeRuleRefineData obj;
				if( JsonDeserializer_Shared_DataClass_ChallengeRuleRefineData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserChallengeRuleData and ChallengeUserRefineData read alike but are separate types.
			// Equality on Type objects tells them apart regardless of name similarity, so each
			// must be requested by its exact name.
			if (objType == typeof(Shared.DataClass.UserChallengeRuleData)){
				Shared.DataClass.UserChallengeRuleData obj;
				if( JsonDeserializer_Shared_DataClass_UserChallengeRuleData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UpdateImageInfo is dispatched exactly as the data types around it. Nothing in this
			// method inspects the JSON text before choosing a branch; the choice rests only on T.
			if (objType == typeof(Shared.DataClass.UpdateImageInfo)){
				Shared.DataClass.UpdateImageInfo obj;
				if( JsonDeserializer_Shared_DataClass_UpdateImageInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// For the Comic types the method adds no checking of its own: validation, empty input
			// and malformed text are handled only inside the helper, whose bool result is passed
			// straight back.
			if (objType == typeof(Shared.DataClass.ComicGroupRefineData)){
				Shared.DataClass.ComicGroupRefineData obj;
				if( JsonDeserializer_Shared_DataClass_ComicGroupRefineData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ComicEpisodeData is separate from ComicGroupRefineData; a group string parsed with T
			// set to the episode type goes through the episode parser.
			if (objType == typeof(Shared.DataClass.ComicEpisodeData)){
				Shared.DataClass.ComicEpisodeData obj;
				if( JsonDeserializer_Shared_DataClass_ComicEpisodeData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.DataClass.HelpTitle and HelpContent are data types. The HelpList and
			// HelpDetail request and response types further down have branches of their own and
			// are never reached through these two.
			if (objType == typeof(Shared.DataClass.HelpTitle)){
				Shared.DataClass.HelpTitle obj;
				if( JsonDeserializer_Shared_DataClass_HelpTitle.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// A null or empty jsonString is not screened here; it goes to
			// JsonDeserializer_Shared_DataClass_HelpContent as is, and the method returns whatever
			// that helper reports.
			if (objType == typeof(Shared.DataClass.HelpContent)){
				Shared.DataClass.HelpContent obj;
				if( JsonDeserializer_Shared_DataClass_HelpContent.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// InspectPopupData and InspectCardInfo below are data types; the Shared.Inspect
			// Request and Response types used in messages have separate branches later in the
			// list.
			if (objType == typeof(Shared.DataClass.InspectPopupData)){
				Shared.DataClass.InspectPopupData obj;
				if( JsonDeserializer_Shared_DataClass_InspectPopupData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// As elsewhere, the helper receives the caller's string by reference, and this method
			// neither trims nor copies it before the call.
			if (objType == typeof(Shared.DataClass.InspectCardInfo)){
				Shared.DataClass.InspectCardInfo obj;
				if( JsonDeserializer_Shared_DataClass_InspectCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.DataClass.OptionData differs from the Shared.OptionSave Request and Response
			// types that come later, and each has its own helper.
			if (objType == typeof(Shared.DataClass.OptionData)){
				Shared.DataClass.OptionData obj;
				if( JsonDeserializer_Shared_DataClass_OptionData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SelectVoiceData follows the usual block shape: test the type, parse into a typed
			// local, return false on failure, convert back to T and return true.
			if (objType == typeof(Shared.DataClass.SelectVoiceData)){
				Shared.DataClass.SelectVoiceData obj;
				if( JsonDeserializer_Shared_DataClass_SelectVoiceData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SwapNumberData is parsed by JsonDeserializer_Shared_DataClass_SwapNumberData; the
			// helper name is the only link between this type and its parser, so a helper renamed
			// without this call being updated breaks compilation here.
			if (objType == typeof(Shared.DataClass.SwapNumberData)){
				Shared.DataClass.SwapNumberData obj;
				if( JsonDeserializer_Shared_DataClass_SwapNumberData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.DataClass.ServerStatusData, the 24th test, is unrelated here to
			// Shared.Admin.ServerStatus.Request (50th) and Shared.CheckServerStatus.Request
			// (146th). Three status-like names lead to three different helpers.
			if (objType == typeof(Shared.DataClass.ServerStatusData)){
				Shared.DataClass.ServerStatusData obj;
				if( JsonDeserializer_Shared_DataClass_ServerStatusData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UpdateSpeakData is one of several types whose names mention speaking;
			// BattleSpeakBasic and AdventureSpeakData elsewhere have branches of their own, so T
			// decides which one runs.
			if (objType == typeof(Shared.DataClass.UpdateSpeakData)){
				Shared.DataClass.UpdateSpeakData obj;
				if( JsonDeserializer_Shared_DataClass_UpdateSpeakData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// LoadingTipData is matched like any other data type; the method has no per-type
			// options beyond the shared isShorten flag.
			if (objType == typeof(Shared.DataClass.LoadingTipData)){
				Shared.DataClass.LoadingTipData obj;
				if( JsonDeserializer_Shared_DataClass_LoadingTipData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Craft data types come as a run of three branches. CraftData, CraftCreate,
			// CraftBreak and CraftQRare request/response pairs appear much later, and each of
			// those has its own branch.
			if (objType == typeof(Shared.DataClass.CraftRecipeData)){
				Shared.DataClass.CraftRecipeData obj;
				if( JsonDeserializer_Shared_DataClass_CraftRecipeData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CraftBreakRateData and the later Shared.CraftBreak.Request are distinct types; only
			// the exact one named in T gets parsed.
			if (objType == typeof(Shared.DataClass.CraftBreakRateData)){
				Shared.DataClass.CraftBreakRateData obj;
				if( JsonDeserializer_Shared_DataClass_CraftBreakRateData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CraftUniqueRawData is checked 29th. Its helper gets the same two arguments as every
			// other helper, the string and the flag.
			if (objType == typeof(Shared.DataClass.CraftUniqueRawData)){
				Shared.DataClass.CraftUniqueRawData obj;
				if( JsonDeserializer_Shared_DataClass_CraftUniqueRawData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The EndlessArea data types start here; Shared.EndlessArea.Request and Response, and
			// the EndlessAreaAddMessage types, are matched much further down.
			if (objType == typeof(Shared.DataClass.EndlessAreaLevelInfo)){
				Shared.DataClass.EndlessAreaLevelInfo obj;
				if( JsonDeserializer_Shared_DataClass_EndlessAreaLevelInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EndlessAreaUserInfo, like its neighbours, returns true only when its helper
			// succeeds. A successful match therefore never yields true with an unparsed default
			// value.
			if (objType == typeof(Shared.DataClass.EndlessAreaUserInfo)){
				Shared.DataClass.EndlessAreaUserInfo obj;
				if( JsonDeserializer_Shared_DataClass_EndlessAreaUserInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EndlessAreaMessage is a data type; the EndlessAreaAddMessage and
			// EndlessAreaAddMessageList request and response types have separate branches and
			// helpers.
			if (objType == typeof(Shared.DataClass.EndlessAreaMessage)){
				Shared.DataClass.EndlessAreaMessage obj;
				if( JsonDeserializer_Shared_DataClass_EndlessAreaMessage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserCardStorageInfo is unrelated to the Shared.Storage, StorageAdd, StorageRemove
			// and StorageExtend message types listed later, despite the shared word.
			if (objType == typeof(Shared.DataClass.UserCardStorageInfo)){
				Shared.DataClass.UserCardStorageInfo obj;
				if( JsonDeserializer_Shared_DataClass_UserCardStorageInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WorldBoss data types follow; BattleRegisterWorldBoss, BattleWorldBossInfo and
			// the WorldBoss rank message types each appear later with their own tests.
			if (objType == typeof(Shared.DataClass.WorldBossEventData)){
				Shared.DataClass.WorldBossEventData obj;
				if( JsonDeserializer_Shared_DataClass_WorldBossEventData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WorldBossRewardPointData and WorldBossRewardRankData below are two separate
			// branches; a point-reward string cannot be parsed as a rank reward by this method
			// unless the caller asks for that type.
			if (objType == typeof(Shared.DataClass.WorldBossRewardPointData)){
				Shared.DataClass.WorldBossRewardPointData obj;
				if( JsonDeserializer_Shared_DataClass_WorldBossRewardPointData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// This branch and its neighbour share the WorldBossReward prefix, but matching works
			// on Type identity, so a shared prefix never affects the choice.
			if (objType == typeof(Shared.DataClass.WorldBossRewardRankData)){
				Shared.DataClass.WorldBossRewardRankData obj;
				if( JsonDeserializer_Shared_DataClass_WorldBossRewardRankData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EmblemData is a data type; the EmblemList, SelectEmblem and PurchaseEmblem message
			// types have branches in the shop and profile part of the list.
			if (objType == typeof(Shared.DataClass.EmblemData)){
				Shared.DataClass.EmblemData obj;
				if( JsonDeserializer_Shared_DataClass_EmblemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserEmblemRankData is the 38th test.
			if (objType == typeof(Shared.DataClass.UserEmblemRankData)){
				Shared.DataClass.UserEmblemRankData obj;
				if( JsonDeserializer_Shared_DataClass_UserEmblemRankData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SeasonEventData starts a run of three season event data types; the SeasonEventInfo
			// message types and the season event rank types come later.
			if (objType == typeof(Shared.DataClass.SeasonEventData)){
				Shared.DataClass.SeasonEventData obj;
				if( JsonDeserializer_Shared_DataClass_SeasonEventData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SeasonEventRankRewardData is separate from SeasonEventPointRewardData below, in the
			// same way as the two WorldBoss reward types above.
			if (objType == typeof(Shared.DataClass.SeasonEventRankRewardData)){
				Shared.DataClass.SeasonEventRankRewardData obj;
				if( JsonDeserializer_Shared_DataClass_SeasonEventRankRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SeasonEventPointRewardData is also distinct from
			// Shared.DataClass.EventPointRewardData further down; both names end the same way but
			// lead to different helpers.
			if (objType == typeof(Shared.DataClass.SeasonEventPointRewardData)){
				Shared.DataClass.SeasonEventPointRewardData obj;
				if( JsonDeserializer_Shared_DataClass_SeasonEventPointRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TriggerEventAdventureData is a data type; Shared.TriggerCheck.Request and Response
			// are matched in their own branches.
			if (objType == typeof(Shared.DataClass.TriggerEventAdventureData)){
				Shared.DataClass.TriggerEventAdventureData obj;
				if( JsonDeserializer_Shared_DataClass_TriggerEventAdventureData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CharacterData closes the first run of Shared.DataClass types; the message groups
			// begin with the Admin types just below.
			if (objType == typeof(Shared.DataClass.CharacterData)){
				Shared.DataClass.CharacterData obj;
				if( JsonDeserializer_Shared_DataClass_CharacterData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Types nested two levels deep keep every level in the helper name:
			// Shared.Admin.TableReload.Request maps to
			// JsonDeserializer_Shared_Admin_TableReload_Request, which keeps it apart from any
			// type of the same short name in another group.
			if (objType == typeof(Shared.Admin.TableReload.Request)){
				Shared.Admin.TableReload.Request obj;
				if( JsonDeserializer_Shared_Admin_TableReload_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Request and Response of one group are separate types with separate helpers. A
			// response string must be parsed with T set to the Response type; naming the Request
			// type instead runs the request parser on it.
			if (objType == typeof(Shared.Admin.TableReload.Response)){
				Shared.Admin.TableReload.Response obj;
				if( JsonDeserializer_Shared_Admin_TableReload_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TableScript follows the same Request-then-Response pattern as TableReload above, one
			// test for each nested type.
			if (objType == typeof(Shared.Admin.TableScript.Request)){
				Shared.Admin.TableScript.Request obj;
				if( JsonDeserializer_Shared_Admin_TableScript_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Admin response branches are reached only after both Request and Response of
			// every earlier Admin group have failed to match.
			if (objType == typeof(Shared.Admin.TableScript.Response)){
				Shared.Admin.TableScript.Response obj;
				if( JsonDeserializer_Shared_Admin_TableScript_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Admin.ErrorLog and the later Shared.GetErrorLog are different groups, and
			// each has its own Request and Response helpers.
			if (objType == typeof(Shared.Admin.ErrorLog.Request)){
				Shared.Admin.ErrorLog.Request obj;
				if( JsonDeserializer_Shared_Admin_ErrorLog_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ErrorLog.Response is matched by Type identity; a response type declared in another
			// group with the same short name Response would never reach this branch.
			if (objType == typeof(Shared.Admin.ErrorLog.Response)){
				Shared.Admin.ErrorLog.Response obj;
				if( JsonDeserializer_Shared_Admin_ErrorLog_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Admin.ServerStatus.Request is the 50th test.
			if (objType == typeof(Shared.Admin.ServerStatus.Request)){
				Shared.Admin.ServerStatus.Request obj;
				if( JsonDeserializer_Shared_Admin_ServerStatus_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Admin.ServerStatus.Response closes the Admin groups; the ones after it sit directly
			// under Shared.
			if (objType == typeof(Shared.Admin.ServerStatus.Response)){
				Shared.Admin.ServerStatus.Response obj;
				if( JsonDeserializer_Shared_Admin_ServerStatus_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The list moves on to message groups directly under Shared. Many of them contribute a
			// Request branch followed by their Response branch.
			if (objType == typeof(Shared.AreaList.Request)){
				Shared.AreaList.Request obj;
				if( JsonDeserializer_Shared_AreaList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AreaList.Response is parsed by JsonDeserializer_Shared_AreaList_Response; the group
			// name sits between Shared and Response in the helper name.
			if (objType == typeof(Shared.AreaList.Response)){
				Shared.AreaList.Response obj;
				if( JsonDeserializer_Shared_AreaList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AreaEnter and AreaList are separate groups even though both concern areas; their
			// Request types are different Type objects.
			if (objType == typeof(Shared.AreaEnter.Request)){
				Shared.AreaEnter.Request obj;
				if( JsonDeserializer_Shared_AreaEnter_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AreaEnter.Response)){
				Shared.AreaEnter.Response obj;
				if( JsonDeserializer_Shared_AreaEnter_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Adventure.Request is one of three Adventure types checked here.
			if (objType == typeof(Shared.Adventure.Request)){
				Shared.Adventure.Request obj;
				if( JsonDeserializer_Shared_Adventure_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Adventure.Response)){
				Shared.Adventure.Response obj;
				if( JsonDeserializer_Shared_Adventure_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Adventure.EventStatUp is a third nested type of the Adventure group, next to
			// Request and Response. A group is not limited to a request/response pair, and any
			// nested type can be listed.
			if (objType == typeof(Shared.Adventure.EventStatUp)){
				Shared.Adventure.EventStatUp obj;
				if( JsonDeserializer_Shared_Adventure_EventStatUp.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Dimension.Request and Response are separate from
			// Shared.DataClass.DimensionRewardData later in the list.
			if (objType == typeof(Shared.Dimension.Request)){
				Shared.Dimension.Request obj;
				if( JsonDeserializer_Shared_Dimension_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Dimension.Response)){
				Shared.Dimension.Response obj;
				if( JsonDeserializer_Shared_Dimension_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Announce groups (AnnounceUpdate, AnnounceList, AnnounceDetail) each appear as a
			// Request/Response pair; the AnnounceTitle and AnnounceContent data types were matched
			// near the top.
			if (objType == typeof(Shared.AnnounceUpdate.Request)){
				Shared.AnnounceUpdate.Request obj;
				if( JsonDeserializer_Shared_AnnounceUpdate_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AnnounceUpdate.Response)){
				Shared.AnnounceUpdate.Response obj;
				if( JsonDeserializer_Shared_AnnounceUpdate_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AnnounceList.Request is matched only by its exact type, so a request from
			// AnnounceDetail could not be parsed through this branch.
			if (objType == typeof(Shared.AnnounceList.Request)){
				Shared.AnnounceList.Request obj;
				if( JsonDeserializer_Shared_AnnounceList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AnnounceList.Response)){
				Shared.AnnounceList.Response obj;
				if( JsonDeserializer_Shared_AnnounceList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AnnounceDetail.Request finishes the announce request types; its Response follows
			// directly.
			if (objType == typeof(Shared.AnnounceDetail.Request)){
				Shared.AnnounceDetail.Request obj;
				if( JsonDeserializer_Shared_AnnounceDetail_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AnnounceDetail.Response)){
				Shared.AnnounceDetail.Response obj;
				if( JsonDeserializer_Shared_AnnounceDetail_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleChallengeInfo and BattleChallengeStart open the battle message groups, which
			// run for a long stretch of branches below.
			if (objType == typeof(Shared.BattleChallengeInfo.Request)){
				Shared.BattleChallengeInfo.Request obj;
				if( JsonDeserializer_Shared_BattleChallengeInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleChallengeInfo.Response)){
				Shared.BattleChallengeInfo.Response obj;
				if( JsonDeserializer_Shared_BattleChallengeInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleChallengeStart.Request is the 69th test.
			if (objType == typeof(Shared.BattleChallengeStart.Request)){
				Shared.BattleChallengeStart.Request obj;
				if( JsonDeserializer_Shared_BattleChallengeStart_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleChallengeStart.Response)){
				Shared.BattleChallengeStart.Response obj;
				if( JsonDeserializer_Shared_BattleChallengeStart_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetEventMonsterList is separate from Shared.DataClass.EventMonsterData later in the
			// list; the message type and the data type use different helpers.
			if (objType == typeof(Shared.GetEventMonsterList.Request)){
				Shared.GetEventMonsterList.Request obj;
				if( JsonDeserializer_Shared_GetEventMonsterList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetEventMonsterList.Response)){
				Shared.GetEventMonsterList.Response obj;
				if( JsonDeserializer_Shared_GetEventMonsterList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetBattleCount, GetBattleState and GetBattleList are three separate groups; a string
			// for one cannot be parsed as another through this method.
			if (objType == typeof(Shared.GetBattleCount.Request)){
				Shared.GetBattleCount.Request obj;
				if( JsonDeserializer_Shared_GetBattleCount_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetBattleCount.Response)){
				Shared.GetBattleCount.Response obj;
				if( JsonDeserializer_Shared_GetBattleCount_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetBattleState.Request is matched before GetBattleList.Request only because it is
			// written earlier; the order does not affect the result.
			if (objType == typeof(Shared.GetBattleState.Request)){
				Shared.GetBattleState.Request obj;
				if( JsonDeserializer_Shared_GetBattleState_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetBattleState.Response)){
				Shared.GetBattleState.Response obj;
				if( JsonDeserializer_Shared_GetBattleState_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetBattleList.Response and Shared.DataClass.BattleData are separate types; a list
			// response is parsed by its own helper.
			if (objType == typeof(Shared.GetBattleList.Request)){
				Shared.GetBattleList.Request obj;
				if( JsonDeserializer_Shared_GetBattleList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetBattleList.Response)){
				Shared.GetBattleList.Response obj;
				if( JsonDeserializer_Shared_GetBattleList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetReportList is separate from the ReportData and ReportLogData types in
			// Shared.DataClass.
			if (objType == typeof(Shared.GetReportList.Request)){
				Shared.GetReportList.Request obj;
				if( JsonDeserializer_Shared_GetReportList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetReportList.Response)){
				Shared.GetReportList.Response obj;
				if( JsonDeserializer_Shared_GetReportList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.BattleWebSocket.Request is a different type from
			// Shared.DataClass.BattleWebSocketLog and the WebSocket message types near the end of
			// the list.
			if (objType == typeof(Shared.BattleWebSocket.Request)){
				Shared.BattleWebSocket.Request obj;
				if( JsonDeserializer_Shared_BattleWebSocket_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleWebSocket.Response)){
				Shared.BattleWebSocket.Response obj;
				if( JsonDeserializer_Shared_BattleWebSocket_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The BattleRegister groups (Battle, WorldBoss, EndlessArea, User) each have their own
			// pair; none of them stands in for another.
			if (objType == typeof(Shared.BattleRegisterBattle.Request)){
				Shared.BattleRegisterBattle.Request obj;
				if( JsonDeserializer_Shared_BattleRegisterBattle_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleRegisterBattle.Response)){
				Shared.BattleRegisterBattle.Response obj;
				if( JsonDeserializer_Shared_BattleRegisterBattle_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleRegisterWorldBoss.Request is the 85th test.
			if (objType == typeof(Shared.BattleRegisterWorldBoss.Request)){
				Shared.BattleRegisterWorldBoss.Request obj;
				if( JsonDeserializer_Shared_BattleRegisterWorldBoss_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleRegisterWorldBoss.Response)){
				Shared.BattleRegisterWorldBoss.Response obj;
				if( JsonDeserializer_Shared_BattleRegisterWorldBoss_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleRegisterEndlessArea is separate from the Shared.EndlessArea message group and
			// from the EndlessArea data types.
			if (objType == typeof(Shared.BattleRegisterEndlessArea.Request)){
				Shared.BattleRegisterEndlessArea.Request obj;
				if( JsonDeserializer_Shared_BattleRegisterEndlessArea_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleRegisterEndlessArea.Response)){
				Shared.BattleRegisterEndlessArea.Response obj;
				if( JsonDeserializer_Shared_BattleRegisterEndlessArea_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleRegisterUser.Request closes the register groups.
			if (objType == typeof(Shared.BattleRegisterUser.Request)){
				Shared.BattleRegisterUser.Request obj;
				if( JsonDeserializer_Shared_BattleRegisterUser_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleRegisterUser.Response)){
				Shared.BattleRegisterUser.Response obj;
				if( JsonDeserializer_Shared_BattleRegisterUser_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleSkillUse is a message group; the WebSocketSkill* data types near the end are
			// distinct types with separate helpers.
			if (objType == typeof(Shared.BattleSkillUse.Request)){
				Shared.BattleSkillUse.Request obj;
				if( JsonDeserializer_Shared_BattleSkillUse_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleSkillUse.Response)){
				Shared.BattleSkillUse.Response obj;
				if( JsonDeserializer_Shared_BattleSkillUse_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleSpeakBasic is separate from Shared.DataClass.BattleSpeakData and
			// WebSocketSpeak.
			if (objType == typeof(Shared.BattleSpeakBasic.Request)){
				Shared.BattleSpeakBasic.Request obj;
				if( JsonDeserializer_Shared_BattleSpeakBasic_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleSpeakBasic.Response)){
				Shared.BattleSpeakBasic.Response obj;
				if( JsonDeserializer_Shared_BattleSpeakBasic_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleRevive is separate from Shared.DataClass.WebSocketRevive.
			if (objType == typeof(Shared.BattleRevive.Request)){
				Shared.BattleRevive.Request obj;
				if( JsonDeserializer_Shared_BattleRevive_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleRevive.Response)){
				Shared.BattleRevive.Response obj;
				if( JsonDeserializer_Shared_BattleRevive_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleLoadComplete is separate from Shared.DataClass.WebSocketLoadingComplete.
			if (objType == typeof(Shared.BattleLoadComplete.Request)){
				Shared.BattleLoadComplete.Request obj;
				if( JsonDeserializer_Shared_BattleLoadComplete_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleLoadComplete.Response)){
				Shared.BattleLoadComplete.Response obj;
				if( JsonDeserializer_Shared_BattleLoadComplete_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleUpdateAiScript.Request is the 99th test.
			if (objType == typeof(Shared.BattleUpdateAiScript.Request)){
				Shared.BattleUpdateAiScript.Request obj;
				if( JsonDeserializer_Shared_BattleUpdateAiScript_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleUpdateAiScript.Response)){
				Shared.BattleUpdateAiScript.Response obj;
				if( JsonDeserializer_Shared_BattleUpdateAiScript_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleWorldBossInfo is separate from the WorldBoss data types near the top.
			if (objType == typeof(Shared.BattleWorldBossInfo.Request)){
				Shared.BattleWorldBossInfo.Request obj;
				if( JsonDeserializer_Shared_BattleWorldBossInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleWorldBossInfo.Response)){
				Shared.BattleWorldBossInfo.Response obj;
				if( JsonDeserializer_Shared_BattleWorldBossInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The BattleElite groups (Open, Join, Exit) are each a pair of types with their own
			// helpers.
			if (objType == typeof(Shared.BattleEliteOpen.Request)){
				Shared.BattleEliteOpen.Request obj;
				if( JsonDeserializer_Shared_BattleEliteOpen_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleEliteOpen.Response)){
				Shared.BattleEliteOpen.Response obj;
				if( JsonDeserializer_Shared_BattleEliteOpen_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleEliteJoin.Request shares no branch with WebSocketEliteMemberChange or the
			// other elite WebSocket data types later.
			if (objType == typeof(Shared.BattleEliteJoin.Request)){
				Shared.BattleEliteJoin.Request obj;
				if( JsonDeserializer_Shared_BattleEliteJoin_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleEliteJoin.Response)){
				Shared.BattleEliteJoin.Response obj;
				if( JsonDeserializer_Shared_BattleEliteJoin_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleEliteExit.Request is the 107th test.
			if (objType == typeof(Shared.BattleEliteExit.Request)){
				Shared.BattleEliteExit.Request obj;
				if( JsonDeserializer_Shared_BattleEliteExit_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleEliteExit.Response)){
				Shared.BattleEliteExit.Response obj;
				if( JsonDeserializer_Shared_BattleEliteExit_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Here the nested type has the same name as its container, so the helper name repeats
			// it: JsonDeserializer_Shared_EliteWebSocket_EliteWebSocket. The group has only this
			// one branch.
			if (objType == typeof(Shared.EliteWebSocket.EliteWebSocket)){
				Shared.EliteWebSocket.EliteWebSocket obj;
				if( JsonDeserializer_Shared_EliteWebSocket_EliteWebSocket.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleSendMessage is separate from WebSocketSendMessage and from the message-box
			// groups such as MessageSend.
			if (objType == typeof(Shared.BattleSendMessage.Request)){
				Shared.BattleSendMessage.Request obj;
				if( JsonDeserializer_Shared_BattleSendMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleSendMessage.Response)){
				Shared.BattleSendMessage.Response obj;
				if( JsonDeserializer_Shared_BattleSendMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleChangeOpenBattle is separate from WebSocketChangeOpenState and
			// WebSocketChangeOpenCost.
			if (objType == typeof(Shared.BattleChangeOpenBattle.Request)){
				Shared.BattleChangeOpenBattle.Request obj;
				if( JsonDeserializer_Shared_BattleChangeOpenBattle_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BattleChangeOpenBattle.Response)){
				Shared.BattleChangeOpenBattle.Response obj;
				if( JsonDeserializer_Shared_BattleChangeOpenBattle_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Recover groups (Sp, Bp, ElitePoint, EALife) each get a Request and Response
			// branch; the names are used exactly as declared.
			if (objType == typeof(Shared.RecoverSp.Request)){
				Shared.RecoverSp.Request obj;
				if( JsonDeserializer_Shared_RecoverSp_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverSp.Response)){
				Shared.RecoverSp.Response obj;
				if( JsonDeserializer_Shared_RecoverSp_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverBp.Request)){
				Shared.RecoverBp.Request obj;
				if( JsonDeserializer_Shared_RecoverBp_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverBp.Response)){
				Shared.RecoverBp.Response obj;
				if( JsonDeserializer_Shared_RecoverBp_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RecoverElitePoint.Request is the 118th test.
			if (objType == typeof(Shared.RecoverElitePoint.Request)){
				Shared.RecoverElitePoint.Request obj;
				if( JsonDeserializer_Shared_RecoverElitePoint_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverElitePoint.Response)){
				Shared.RecoverElitePoint.Response obj;
				if( JsonDeserializer_Shared_RecoverElitePoint_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverEALife.Request)){
				Shared.RecoverEALife.Request obj;
				if( JsonDeserializer_Shared_RecoverEALife_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RecoverEALife.Response)){
				Shared.RecoverEALife.Response obj;
				if( JsonDeserializer_Shared_RecoverEALife_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ChangeDeck and ChangeLeader are separate groups; CurrentDeckNo, EmptyDeck and
			// EquipDeck come later.
			if (objType == typeof(Shared.ChangeDeck.Request)){
				Shared.ChangeDeck.Request obj;
				if( JsonDeserializer_Shared_ChangeDeck_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ChangeDeck.Response)){
				Shared.ChangeDeck.Response obj;
				if( JsonDeserializer_Shared_ChangeDeck_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ChangeLeader.Request is matched independently of
			// Shared.DataClass.BattleDataWithLeader and ReportDataWithLeader.
			if (objType == typeof(Shared.ChangeLeader.Request)){
				Shared.ChangeLeader.Request obj;
				if( JsonDeserializer_Shared_ChangeLeader_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ChangeLeader.Response)){
				Shared.ChangeLeader.Response obj;
				if( JsonDeserializer_Shared_ChangeLeader_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Cheat groups are dispatched the same way as every other group. This method
			// places no limit on which listed T a caller may ask for.
			if (objType == typeof(Shared.Cheat.Request)){
				Shared.Cheat.Request obj;
				if( JsonDeserializer_Shared_Cheat_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Cheat.Response)){
				Shared.Cheat.Response obj;
				if( JsonDeserializer_Shared_Cheat_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheatStat, CheatRecover and the other Cheat groups below each have their own helper;
			// none shares a parser with another.
			if (objType == typeof(Shared.CheatStat.Request)){
				Shared.CheatStat.Request obj;
				if( JsonDeserializer_Shared_CheatStat_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatStat.Response)){
				Shared.CheatStat.Response obj;
				if( JsonDeserializer_Shared_CheatStat_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatRecover.Request)){
				Shared.CheatRecover.Request obj;
				if( JsonDeserializer_Shared_CheatRecover_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatRecover.Response)){
				Shared.CheatRecover.Response obj;
				if( JsonDeserializer_Shared_CheatRecover_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheatZone.Request is the 132nd test.
			if (objType == typeof(Shared.CheatZone.Request)){
				Shared.CheatZone.Request obj;
				if( JsonDeserializer_Shared_CheatZone_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatZone.Response)){
				Shared.CheatZone.Response obj;
				if( JsonDeserializer_Shared_CheatZone_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatSummonMonster.Request)){
				Shared.CheatSummonMonster.Request obj;
				if( JsonDeserializer_Shared_CheatSummonMonster_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatSummonMonster.Response)){
				Shared.CheatSummonMonster.Response obj;
				if( JsonDeserializer_Shared_CheatSummonMonster_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheatMonthlyReceive is separate from BuyMonthly and the monthly data types later.
			if (objType == typeof(Shared.CheatMonthlyReceive.Request)){
				Shared.CheatMonthlyReceive.Request obj;
				if( JsonDeserializer_Shared_CheatMonthlyReceive_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatMonthlyReceive.Response)){
				Shared.CheatMonthlyReceive.Response obj;
				if( JsonDeserializer_Shared_CheatMonthlyReceive_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatNewUser.Request)){
				Shared.CheatNewUser.Request obj;
				if( JsonDeserializer_Shared_CheatNewUser_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatNewUser.Response)){
				Shared.CheatNewUser.Response obj;
				if( JsonDeserializer_Shared_CheatNewUser_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheatEndlessArea is separate from the EndlessArea message and data types.
			if (objType == typeof(Shared.CheatEndlessArea.Request)){
				Shared.CheatEndlessArea.Request obj;
				if( JsonDeserializer_Shared_CheatEndlessArea_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatEndlessArea.Response)){
				Shared.CheatEndlessArea.Response obj;
				if( JsonDeserializer_Shared_CheatEndlessArea_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatAccountReset.Request)){
				Shared.CheatAccountReset.Request obj;
				if( JsonDeserializer_Shared_CheatAccountReset_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatAccountReset.Response)){
				Shared.CheatAccountReset.Response obj;
				if( JsonDeserializer_Shared_CheatAccountReset_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheatBooster is separate from Shared.DataClass.BoosterInfo.
			if (objType == typeof(Shared.CheatBooster.Request)){
				Shared.CheatBooster.Request obj;
				if( JsonDeserializer_Shared_CheatBooster_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheatBooster.Response)){
				Shared.CheatBooster.Response obj;
				if( JsonDeserializer_Shared_CheatBooster_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.CheckServerStatus.Request is the 146th test, far from
			// Shared.DataClass.ServerStatusData (24th) and Admin.ServerStatus.Request (50th).
			if (objType == typeof(Shared.CheckServerStatus.Request)){
				Shared.CheckServerStatus.Request obj;
				if( JsonDeserializer_Shared_CheckServerStatus_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheckServerStatus.Response)){
				Shared.CheckServerStatus.Response obj;
				if( JsonDeserializer_Shared_CheckServerStatus_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ContentsSwitchStatus is separate from Shared.DataClass.EnableContent.
			if (objType == typeof(Shared.ContentsSwitchStatus.Request)){
				Shared.ContentsSwitchStatus.Request obj;
				if( JsonDeserializer_Shared_ContentsSwitchStatus_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ContentsSwitchStatus.Response)){
				Shared.ContentsSwitchStatus.Response obj;
				if( JsonDeserializer_Shared_ContentsSwitchStatus_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UseCoupon is a single pair of branches.
			if (objType == typeof(Shared.UseCoupon.Request)){
				Shared.UseCoupon.Request obj;
				if( JsonDeserializer_Shared_UseCoupon_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.UseCoupon.Response)){
				Shared.UseCoupon.Response obj;
				if( JsonDeserializer_Shared_UseCoupon_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// DailyCheck is separate from the EventDailyBonus data types.
			if (objType == typeof(Shared.DailyCheck.Request)){
				Shared.DailyCheck.Request obj;
				if( JsonDeserializer_Shared_DailyCheck_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DailyCheck.Response)){
				Shared.DailyCheck.Response obj;
				if( JsonDeserializer_Shared_DailyCheck_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TriggerCheck is separate from EventTriggerData and TriggerEventAdventureData.
			if (objType == typeof(Shared.TriggerCheck.Request)){
				Shared.TriggerCheck.Request obj;
				if( JsonDeserializer_Shared_TriggerCheck_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TriggerCheck.Response)){
				Shared.TriggerCheck.Response obj;
				if( JsonDeserializer_Shared_TriggerCheck_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ReceiveNewUserCard is separate from CheatNewUser and EventNewUserBonusData.
			if (objType == typeof(Shared.ReceiveNewUserCard.Request)){
				Shared.ReceiveNewUserCard.Request obj;
				if( JsonDeserializer_Shared_ReceiveNewUserCard_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReceiveNewUserCard.Response)){
				Shared.ReceiveNewUserCard.Response obj;
				if( JsonDeserializer_Shared_ReceiveNewUserCard_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentPublished.Request)){
				Shared.TorvatraPaymentPublished.Request obj;
				if( JsonDeserializer_Shared_TorvatraPaymentPublished_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentPublished.Response)){
				Shared.TorvatraPaymentPublished.Response obj;
				if( JsonDeserializer_Shared_TorvatraPaymentPublished_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentCanceled.Request)){
				Shared.TorvatraPaymentCanceled.Request obj;
				if( JsonDeserializer_Shared_TorvatraPaymentCanceled_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentCanceled.Response)){
				Shared.TorvatraPaymentCanceled.Response obj;
				if( JsonDeserializer_Shared_TorvatraPaymentCanceled_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentComplete.Request)){
				Shared.TorvatraPaymentComplete.Request obj;
				if( JsonDeserializer_Shared_TorvatraPaymentComplete_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TorvatraPaymentComplete.Response)){
				Shared.TorvatraPaymentComplete.Response obj;
				if( JsonDeserializer_Shared_TorvatraPaymentComplete_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Egg groups start here with GetEggInfo and run through AccelEgg;
			// Shared.DataClass.EggData and AccelEggData are matched much later.
			if (objType == typeof(Shared.GetEggInfo.Request)){
				Shared.GetEggInfo.Request obj;
				if( JsonDeserializer_Shared_GetEggInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetEggInfo.Response)){
				Shared.GetEggInfo.Response obj;
				if( JsonDeserializer_Shared_GetEggInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FinishNowEgg.Request)){
				Shared.FinishNowEgg.Request obj;
				if( JsonDeserializer_Shared_FinishNowEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FinishNowEgg.Response)){
				Shared.FinishNowEgg.Response obj;
				if( JsonDeserializer_Shared_FinishNowEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AddGrowCardEgg.Request is the 168th test.
			if (objType == typeof(Shared.AddGrowCardEgg.Request)){
				Shared.AddGrowCardEgg.Request obj;
				if( JsonDeserializer_Shared_AddGrowCardEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddGrowCardEgg.Response)){
				Shared.AddGrowCardEgg.Response obj;
				if( JsonDeserializer_Shared_AddGrowCardEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RemoveEgg.Request)){
				Shared.RemoveEgg.Request obj;
				if( JsonDeserializer_Shared_RemoveEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RemoveEgg.Response)){
				Shared.RemoveEgg.Response obj;
				if( JsonDeserializer_Shared_RemoveEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReceiveEgg.Request)){
				Shared.ReceiveEgg.Request obj;
				if( JsonDeserializer_Shared_ReceiveEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReceiveEgg.Response)){
				Shared.ReceiveEgg.Response obj;
				if( JsonDeserializer_Shared_ReceiveEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SupportEgg is separate from SupportedFriendList below and from
			// Shared.DataClass.SupporterData.
			if (objType == typeof(Shared.SupportEgg.Request)){
				Shared.SupportEgg.Request obj;
				if( JsonDeserializer_Shared_SupportEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SupportEgg.Response)){
				Shared.SupportEgg.Response obj;
				if( JsonDeserializer_Shared_SupportEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SupportedFriendList.Request)){
				Shared.SupportedFriendList.Request obj;
				if( JsonDeserializer_Shared_SupportedFriendList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SupportedFriendList.Response)){
				Shared.SupportedFriendList.Response obj;
				if( JsonDeserializer_Shared_SupportedFriendList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AddWornCard.Request is matched like any other group type.
			if (objType == typeof(Shared.AddWornCard.Request)){
				Shared.AddWornCard.Request obj;
				if( JsonDeserializer_Shared_AddWornCard_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddWornCard.Response)){
				Shared.AddWornCard.Response obj;
				if( JsonDeserializer_Shared_AddWornCard_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyEggSlot.Request)){
				Shared.BuyEggSlot.Request obj;
				if( JsonDeserializer_Shared_BuyEggSlot_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyEggSlot.Response)){
				Shared.BuyEggSlot.Response obj;
				if( JsonDeserializer_Shared_BuyEggSlot_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AccelEggInfo and AccelEgg are two groups; Shared.DataClass.AccelEggData and
			// AccelEggFpCostInfo are further data types near the end.
			if (objType == typeof(Shared.AccelEggInfo.Request)){
				Shared.AccelEggInfo.Request obj;
				if( JsonDeserializer_Shared_AccelEggInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AccelEggInfo.Response)){
				Shared.AccelEggInfo.Response obj;
				if( JsonDeserializer_Shared_AccelEggInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AccelEgg.Request)){
				Shared.AccelEgg.Request obj;
				if( JsonDeserializer_Shared_AccelEgg_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AccelEgg.Response)){
				Shared.AccelEgg.Response obj;
				if( JsonDeserializer_Shared_AccelEgg_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Friend groups start here; Shared.DataClass.FriendInfo, FriendInfoDetail and
			// FriendRequestInfo come later as data types.
			if (objType == typeof(Shared.FriendList.Request)){
				Shared.FriendList.Request obj;
				if( JsonDeserializer_Shared_FriendList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendList.Response)){
				Shared.FriendList.Response obj;
				if( JsonDeserializer_Shared_FriendList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.FriendRequest.Request nests a type called Request inside a group called
			// FriendRequest, so the helper is JsonDeserializer_Shared_FriendRequest_Request.
			// FriendRequestRemove and FriendRequestList are separate groups.
			if (objType == typeof(Shared.FriendRequest.Request)){
				Shared.FriendRequest.Request obj;
				if( JsonDeserializer_Shared_FriendRequest_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRequest.Response)){
				Shared.FriendRequest.Response obj;
				if( JsonDeserializer_Shared_FriendRequest_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendAccept.Request)){
				Shared.FriendAccept.Request obj;
				if( JsonDeserializer_Shared_FriendAccept_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendAccept.Response)){
				Shared.FriendAccept.Response obj;
				if( JsonDeserializer_Shared_FriendAccept_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendReject.Request)){
				Shared.FriendReject.Request obj;
				if( JsonDeserializer_Shared_FriendReject_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendReject.Response)){
				Shared.FriendReject.Response obj;
				if( JsonDeserializer_Shared_FriendReject_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// FriendRequestRemove.Request is the 194th test.
			if (objType == typeof(Shared.FriendRequestRemove.Request)){
				Shared.FriendRequestRemove.Request obj;
				if( JsonDeserializer_Shared_FriendRequestRemove_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRequestRemove.Response)){
				Shared.FriendRequestRemove.Response obj;
				if( JsonDeserializer_Shared_FriendRequestRemove_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRemove.Request)){
				Shared.FriendRemove.Request obj;
				if( JsonDeserializer_Shared_FriendRemove_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRemove.Response)){
				Shared.FriendRemove.Response obj;
				if( JsonDeserializer_Shared_FriendRemove_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRequestList.Request)){
				Shared.FriendRequestList.Request obj;
				if( JsonDeserializer_Shared_FriendRequestList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendRequestList.Response)){
				Shared.FriendRequestList.Response obj;
				if( JsonDeserializer_Shared_FriendRequestList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendSearch.Request)){
				Shared.FriendSearch.Request obj;
				if( JsonDeserializer_Shared_FriendSearch_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendSearch.Response)){
				Shared.FriendSearch.Response obj;
				if( JsonDeserializer_Shared_FriendSearch_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.FriendInfoDetail.Request, the 202nd test, is a different type from
			// Shared.DataClass.FriendInfoDetail, the 501st. The message type and the data class
			// share a short name but lead to different helpers.
			if (objType == typeof(Shared.FriendInfoDetail.Request)){
				Shared.FriendInfoDetail.Request obj;
				if( JsonDeserializer_Shared_FriendInfoDetail_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendInfoDetail.Response)){
				Shared.FriendInfoDetail.Response obj;
				if( JsonDeserializer_Shared_FriendInfoDetail_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendDeckInfo.Request)){
				Shared.FriendDeckInfo.Request obj;
				if( JsonDeserializer_Shared_FriendDeckInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.FriendDeckInfo.Response)){
				Shared.FriendDeckInfo.Response obj;
				if( JsonDeserializer_Shared_FriendDeckInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Gacha opens the gacha groups; Shared.DataClass.GachaRoomData and the auction
			// gacha data types come later.
			if (objType == typeof(Shared.Gacha.Request)){
				Shared.Gacha.Request obj;
				if( JsonDeserializer_Shared_Gacha_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Gacha.Response)){
				Shared.Gacha.Response obj;
				if( JsonDeserializer_Shared_Gacha_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheckGahaRoom is spelled differently from CheckGachaState below. The typeof test and
			// the helper name both use the type's own spelling, so matching follows the declared
			// type.
			if (objType == typeof(Shared.CheckGahaRoom.Request)){
				Shared.CheckGahaRoom.Request obj;
				if( JsonDeserializer_Shared_CheckGahaRoom_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheckGahaRoom.Response)){
				Shared.CheckGahaRoom.Response obj;
				if( JsonDeserializer_Shared_CheckGahaRoom_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheckAuctionGacha, PurchaseAuctionGacha and GetAuctionGachaReward are three groups,
			// separate from the AuctionGacha data types near the end.
			if (objType == typeof(Shared.CheckAuctionGacha.Request)){
				Shared.CheckAuctionGacha.Request obj;
				if( JsonDeserializer_Shared_CheckAuctionGacha_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheckAuctionGacha.Response)){
				Shared.CheckAuctionGacha.Response obj;
				if( JsonDeserializer_Shared_CheckAuctionGacha_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.PurchaseAuctionGacha.Request)){
				Shared.PurchaseAuctionGacha.Request obj;
				if( JsonDeserializer_Shared_PurchaseAuctionGacha_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.PurchaseAuctionGacha.Response)){
				Shared.PurchaseAuctionGacha.Response obj;
				if( JsonDeserializer_Shared_PurchaseAuctionGacha_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetAuctionGachaReward.Request)){
				Shared.GetAuctionGachaReward.Request obj;
				if( JsonDeserializer_Shared_GetAuctionGachaReward_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetAuctionGachaReward.Response)){
				Shared.GetAuctionGachaReward.Response obj;
				if( JsonDeserializer_Shared_GetAuctionGachaReward_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The GachaRoom types nest an action level (Create, QueryHost, Join, PollLog,
			// UseWebSocket, SendEvent) between the group and Request/Response, giving helper names
			// such as JsonDeserializer_Shared_GachaRoom_Create_Request.
			if (objType == typeof(Shared.GachaRoom.Create.Request)){
				Shared.GachaRoom.Create.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_Create_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.Create.Response)){
				Shared.GachaRoom.Create.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_Create_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.QueryHost.Request)){
				Shared.GachaRoom.QueryHost.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_QueryHost_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.QueryHost.Response)){
				Shared.GachaRoom.QueryHost.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_QueryHost_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GachaRoom.Join.Request is the 220th test.
			if (objType == typeof(Shared.GachaRoom.Join.Request)){
				Shared.GachaRoom.Join.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_Join_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.Join.Response)){
				Shared.GachaRoom.Join.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_Join_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.PollLog.Request)){
				Shared.GachaRoom.PollLog.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_PollLog_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.PollLog.Response)){
				Shared.GachaRoom.PollLog.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_PollLog_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GachaRoom.UseWebSocket is separate from the WebSocket types near the end of the
			// list.
			if (objType == typeof(Shared.GachaRoom.UseWebSocket.Request)){
				Shared.GachaRoom.UseWebSocket.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_UseWebSocket_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.UseWebSocket.Response)){
				Shared.GachaRoom.UseWebSocket.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_UseWebSocket_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.SendEvent.Request)){
				Shared.GachaRoom.SendEvent.Request obj;
				if( JsonDeserializer_Shared_GachaRoom_SendEvent_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GachaRoom.SendEvent.Response)){
				Shared.GachaRoom.SendEvent.Response obj;
				if( JsonDeserializer_Shared_GachaRoom_SendEvent_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CheckGachaState closes the gacha message groups.
			if (objType == typeof(Shared.CheckGachaState.Request)){
				Shared.CheckGachaState.Request obj;
				if( JsonDeserializer_Shared_CheckGachaState_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CheckGachaState.Response)){
				Shared.CheckGachaState.Response obj;
				if( JsonDeserializer_Shared_CheckGachaState_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// HelpList and HelpDetail are message groups, apart from the HelpTitle and HelpContent
			// data types near the top.
			if (objType == typeof(Shared.HelpList.Request)){
				Shared.HelpList.Request obj;
				if( JsonDeserializer_Shared_HelpList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.HelpList.Response)){
				Shared.HelpList.Response obj;
				if( JsonDeserializer_Shared_HelpList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.HelpDetail.Request)){
				Shared.HelpDetail.Request obj;
				if( JsonDeserializer_Shared_HelpDetail_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.HelpDetail.Response)){
				Shared.HelpDetail.Response obj;
				if( JsonDeserializer_Shared_HelpDetail_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Inspect is separate from InspectPopupData and InspectCardInfo near the top.
			if (objType == typeof(Shared.Inspect.Request)){
				Shared.Inspect.Request obj;
				if( JsonDeserializer_Shared_Inspect_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Inspect.Response)){
				Shared.Inspect.Response obj;
				if( JsonDeserializer_Shared_Inspect_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ItemList and ItemUse are separate from Shared.DataClass.ItemData and UserItemData.
			if (objType == typeof(Shared.ItemList.Request)){
				Shared.ItemList.Request obj;
				if( JsonDeserializer_Shared_ItemList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ItemList.Response)){
				Shared.ItemList.Response obj;
				if( JsonDeserializer_Shared_ItemList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ItemUse.Request)){
				Shared.ItemUse.Request obj;
				if( JsonDeserializer_Shared_ItemUse_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ItemUse.Response)){
				Shared.ItemUse.Response obj;
				if( JsonDeserializer_Shared_ItemUse_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Login.Request is the 240th test and is distinct from Shared.WebSocket.Login,
			// the 519th; a login string for the socket must be requested as the WebSocket type.
			if (objType == typeof(Shared.Login.Request)){
				Shared.Login.Request obj;
				if( JsonDeserializer_Shared_Login_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Login.Response)){
				Shared.Login.Response obj;
				if( JsonDeserializer_Shared_Login_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Logout is likewise separate from Shared.WebSocket.Logout near the end.
			if (objType == typeof(Shared.Logout.Request)){
				Shared.Logout.Request obj;
				if( JsonDeserializer_Shared_Logout_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Logout.Response)){
				Shared.Logout.Response obj;
				if( JsonDeserializer_Shared_Logout_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UpdateNotification is separate from Update and UpdateTime further down.
			if (objType == typeof(Shared.UpdateNotification.Request)){
				Shared.UpdateNotification.Request obj;
				if( JsonDeserializer_Shared_UpdateNotification_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.UpdateNotification.Response)){
				Shared.UpdateNotification.Response obj;
				if( JsonDeserializer_Shared_UpdateNotification_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// OptionSave is separate from Shared.DataClass.OptionData.
			if (objType == typeof(Shared.OptionSave.Request)){
				Shared.OptionSave.Request obj;
				if( JsonDeserializer_Shared_OptionSave_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.OptionSave.Response)){
				Shared.OptionSave.Response obj;
				if( JsonDeserializer_Shared_OptionSave_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AddLog and LogFindAccountByNickName are separate groups.
			if (objType == typeof(Shared.AddLog.Request)){
				Shared.AddLog.Request obj;
				if( JsonDeserializer_Shared_AddLog_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddLog.Response)){
				Shared.AddLog.Response obj;
				if( JsonDeserializer_Shared_AddLog_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.LogFindAccountByNickName.Request)){
				Shared.LogFindAccountByNickName.Request obj;
				if( JsonDeserializer_Shared_LogFindAccountByNickName_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.LogFindAccountByNickName.Response)){
				Shared.LogFindAccountByNickName.Response obj;
				if( JsonDeserializer_Shared_LogFindAccountByNickName_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AddMessage and AddMessages are separate groups whose names differ by one letter;
			// each has its own branch and helper.
			if (objType == typeof(Shared.AddMessage.Request)){
				Shared.AddMessage.Request obj;
				if( JsonDeserializer_Shared_AddMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddMessage.Response)){
				Shared.AddMessage.Response obj;
				if( JsonDeserializer_Shared_AddMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddMessages.Request)){
				Shared.AddMessages.Request obj;
				if( JsonDeserializer_Shared_AddMessages_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AddMessages.Response)){
				Shared.AddMessages.Response obj;
				if( JsonDeserializer_Shared_AddMessages_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetMessage, GetMessageCount, ReadMessage, RemoveMessage and CleanMessage are each
			// separate groups.
			if (objType == typeof(Shared.GetMessage.Request)){
				Shared.GetMessage.Request obj;
				if( JsonDeserializer_Shared_GetMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetMessage.Response)){
				Shared.GetMessage.Response obj;
				if( JsonDeserializer_Shared_GetMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetMessageCount.Request)){
				Shared.GetMessageCount.Request obj;
				if( JsonDeserializer_Shared_GetMessageCount_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetMessageCount.Response)){
				Shared.GetMessageCount.Response obj;
				if( JsonDeserializer_Shared_GetMessageCount_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReadMessage.Request)){
				Shared.ReadMessage.Request obj;
				if( JsonDeserializer_Shared_ReadMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReadMessage.Response)){
				Shared.ReadMessage.Response obj;
				if( JsonDeserializer_Shared_ReadMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RemoveMessage.Request)){
				Shared.RemoveMessage.Request obj;
				if( JsonDeserializer_Shared_RemoveMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RemoveMessage.Response)){
				Shared.RemoveMessage.Response obj;
				if( JsonDeserializer_Shared_RemoveMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CleanMessage.Request)){
				Shared.CleanMessage.Request obj;
				if( JsonDeserializer_Shared_CleanMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CleanMessage.Response)){
				Shared.CleanMessage.Response obj;
				if( JsonDeserializer_Shared_CleanMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetErrorLog is separate from Shared.Admin.ErrorLog.
			if (objType == typeof(Shared.GetErrorLog.Request)){
				Shared.GetErrorLog.Request obj;
				if( JsonDeserializer_Shared_GetErrorLog_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetErrorLog.Response)){
				Shared.GetErrorLog.Response obj;
				if( JsonDeserializer_Shared_GetErrorLog_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Message* groups (List, Remove, RemoveAll, Send, AllSend, Read) are a second set
			// of message types, apart from GetMessage, ReadMessage and the others above.
			if (objType == typeof(Shared.MessageList.Request)){
				Shared.MessageList.Request obj;
				if( JsonDeserializer_Shared_MessageList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageList.Response)){
				Shared.MessageList.Response obj;
				if( JsonDeserializer_Shared_MessageList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageRemove.Request)){
				Shared.MessageRemove.Request obj;
				if( JsonDeserializer_Shared_MessageRemove_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageRemove.Response)){
				Shared.MessageRemove.Response obj;
				if( JsonDeserializer_Shared_MessageRemove_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MessageRemoveAll.Request is the 272nd test.
			if (objType == typeof(Shared.MessageRemoveAll.Request)){
				Shared.MessageRemoveAll.Request obj;
				if( JsonDeserializer_Shared_MessageRemoveAll_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageRemoveAll.Response)){
				Shared.MessageRemoveAll.Response obj;
				if( JsonDeserializer_Shared_MessageRemoveAll_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageSend.Request)){
				Shared.MessageSend.Request obj;
				if( JsonDeserializer_Shared_MessageSend_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageSend.Response)){
				Shared.MessageSend.Response obj;
				if( JsonDeserializer_Shared_MessageSend_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageAllSend.Request)){
				Shared.MessageAllSend.Request obj;
				if( JsonDeserializer_Shared_MessageAllSend_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageAllSend.Response)){
				Shared.MessageAllSend.Response obj;
				if( JsonDeserializer_Shared_MessageAllSend_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MessageRead is separate from ReadMessage above; the words are the same but the types
			// differ.
			if (objType == typeof(Shared.MessageRead.Request)){
				Shared.MessageRead.Request obj;
				if( JsonDeserializer_Shared_MessageRead_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MessageRead.Response)){
				Shared.MessageRead.Response obj;
				if( JsonDeserializer_Shared_MessageRead_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Mission.MissionRewardInfo is a plain nested type; the Mission group also
			// holds nested groups with their own Request and Response, such as
			// ReceiveMissionReward.
			if (objType == typeof(Shared.Mission.MissionRewardInfo)){
				Shared.Mission.MissionRewardInfo obj;
				if( JsonDeserializer_Shared_Mission_MissionRewardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Mission.ReceiveMissionReward.Request keeps both levels in its helper name:
			// JsonDeserializer_Shared_Mission_ReceiveMissionReward_Request.
			if (objType == typeof(Shared.Mission.ReceiveMissionReward.Request)){
				Shared.Mission.ReceiveMissionReward.Request obj;
				if( JsonDeserializer_Shared_Mission_ReceiveMissionReward_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Mission.ReceiveMissionReward.Response)){
				Shared.Mission.ReceiveMissionReward.Response obj;
				if( JsonDeserializer_Shared_Mission_ReceiveMissionReward_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ReceiveAllMissionReward is separate from ReceiveMissionReward.
			if (objType == typeof(Shared.Mission.ReceiveAllMissionReward.Request)){
				Shared.Mission.ReceiveAllMissionReward.Request obj;
				if( JsonDeserializer_Shared_Mission_ReceiveAllMissionReward_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Mission.ReceiveAllMissionReward.Response)){
				Shared.Mission.ReceiveAllMissionReward.Response obj;
				if( JsonDeserializer_Shared_Mission_ReceiveAllMissionReward_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// NickName and CBTNickName are separate groups.
			if (objType == typeof(Shared.NickName.Request)){
				Shared.NickName.Request obj;
				if( JsonDeserializer_Shared_NickName_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.NickName.Response)){
				Shared.NickName.Response obj;
				if( JsonDeserializer_Shared_NickName_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CBTNickName.Request)){
				Shared.CBTNickName.Request obj;
				if( JsonDeserializer_Shared_CBTNickName_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CBTNickName.Response)){
				Shared.CBTNickName.Response obj;
				if( JsonDeserializer_Shared_CBTNickName_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetLoginIdByNickName is separate from LogFindAccountByNickName.
			if (objType == typeof(Shared.GetLoginIdByNickName.Request)){
				Shared.GetLoginIdByNickName.Request obj;
				if( JsonDeserializer_Shared_GetLoginIdByNickName_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetLoginIdByNickName.Response)){
				Shared.GetLoginIdByNickName.Response obj;
				if( JsonDeserializer_Shared_GetLoginIdByNickName_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.NortatorSecureSessionTicket.Request)){
				Shared.NortatorSecureSessionTicket.Request obj;
				if( JsonDeserializer_Shared_NortatorSecureSessionTicket_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.NortatorSecureSessionTicket.Response)){
				Shared.NortatorSecureSessionTicket.Response obj;
				if( JsonDeserializer_Shared_NortatorSecureSessionTicket_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.NortatorOrderReceipt.Request)){
				Shared.NortatorOrderReceipt.Request obj;
				if( JsonDeserializer_Shared_NortatorOrderReceipt_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.NortatorOrderReceipt.Response)){
				Shared.NortatorOrderReceipt.Response obj;
				if( JsonDeserializer_Shared_NortatorOrderReceipt_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Ping.Request is the 295th test and differs from Shared.WebSocket.Ping, the
			// 517th.
			if (objType == typeof(Shared.Ping.Request)){
				Shared.Ping.Request obj;
				if( JsonDeserializer_Shared_Ping_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Ping.Response)){
				Shared.Ping.Response obj;
				if( JsonDeserializer_Shared_Ping_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GetWorldBossRankKeyList and GetWorldBossRankList are separate from the RankKeyData
			// and WorldBossSeasonRank data types later.
			if (objType == typeof(Shared.GetWorldBossRankKeyList.Request)){
				Shared.GetWorldBossRankKeyList.Request obj;
				if( JsonDeserializer_Shared_GetWorldBossRankKeyList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetWorldBossRankKeyList.Response)){
				Shared.GetWorldBossRankKeyList.Response obj;
				if( JsonDeserializer_Shared_GetWorldBossRankKeyList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetWorldBossRankList.Request)){
				Shared.GetWorldBossRankList.Request obj;
				if( JsonDeserializer_Shared_GetWorldBossRankList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetWorldBossRankList.Response)){
				Shared.GetWorldBossRankList.Response obj;
				if( JsonDeserializer_Shared_GetWorldBossRankList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// SeasonEventInfo and GetSeasonEventRankList are separate from the season event data
			// types near the top.
			if (objType == typeof(Shared.SeasonEventInfo.Request)){
				Shared.SeasonEventInfo.Request obj;
				if( JsonDeserializer_Shared_SeasonEventInfo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SeasonEventInfo.Response)){
				Shared.SeasonEventInfo.Response obj;
				if( JsonDeserializer_Shared_SeasonEventInfo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetSeasonEventRankList.Request)){
				Shared.GetSeasonEventRankList.Request obj;
				if( JsonDeserializer_Shared_GetSeasonEventRankList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GetSeasonEventRankList.Response)){
				Shared.GetSeasonEventRankList.Response obj;
				if( JsonDeserializer_Shared_GetSeasonEventRankList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// DumpSeasonEventRank has three nested types: Request, Response, and DumpedRankingData
			// between them, each with its own helper.
			if (objType == typeof(Shared.DumpSeasonEventRank.Request)){
				Shared.DumpSeasonEventRank.Request obj;
				if( JsonDeserializer_Shared_DumpSeasonEventRank_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// DumpedRankingData is matched by its own test and is not reached through the Response
			// branch.
			if (objType == typeof(Shared.DumpSeasonEventRank.DumpedRankingData)){
				Shared.DumpSeasonEventRank.DumpedRankingData obj;
				if( JsonDeserializer_Shared_DumpSeasonEventRank_DumpedRankingData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DumpSeasonEventRank.Response)){
				Shared.DumpSeasonEventRank.Response obj;
				if( JsonDeserializer_Shared_DumpSeasonEventRank_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RegisterAccount and DeleteAccount are separate groups, separate also from
			// Shared.DataClass.AccountInfo.
			if (objType == typeof(Shared.RegisterAccount.Request)){
				Shared.RegisterAccount.Request obj;
				if( JsonDeserializer_Shared_RegisterAccount_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RegisterAccount.Response)){
				Shared.RegisterAccount.Response obj;
				if( JsonDeserializer_Shared_RegisterAccount_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DeleteAccount.Request)){
				Shared.DeleteAccount.Request obj;
				if( JsonDeserializer_Shared_DeleteAccount_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DeleteAccount.Response)){
				Shared.DeleteAccount.Response obj;
				if( JsonDeserializer_Shared_DeleteAccount_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RegisterRecommender and ReviewReward are separate groups.
			if (objType == typeof(Shared.RegisterRecommender.Request)){
				Shared.RegisterRecommender.Request obj;
				if( JsonDeserializer_Shared_RegisterRecommender_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RegisterRecommender.Response)){
				Shared.RegisterRecommender.Response obj;
				if( JsonDeserializer_Shared_RegisterRecommender_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReviewReward.Request)){
				Shared.ReviewReward.Request obj;
				if( JsonDeserializer_Shared_ReviewReward_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ReviewReward.Response)){
				Shared.ReviewReward.Response obj;
				if( JsonDeserializer_Shared_ReviewReward_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The RewardBox groups (List, Remove, Receive, Latest) are separate from the
			// RewardBoxData types near the end.
			if (objType == typeof(Shared.RewardBoxList.Request)){
				Shared.RewardBoxList.Request obj;
				if( JsonDeserializer_Shared_RewardBoxList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxList.Response)){
				Shared.RewardBoxList.Response obj;
				if( JsonDeserializer_Shared_RewardBoxList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxRemove.Request)){
				Shared.RewardBoxRemove.Request obj;
				if( JsonDeserializer_Shared_RewardBoxRemove_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxRemove.Response)){
				Shared.RewardBoxRemove.Response obj;
				if( JsonDeserializer_Shared_RewardBoxRemove_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RewardBoxReceive.Request is the 320th test.
			if (objType == typeof(Shared.RewardBoxReceive.Request)){
				Shared.RewardBoxReceive.Request obj;
				if( JsonDeserializer_Shared_RewardBoxReceive_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxReceive.Response)){
				Shared.RewardBoxReceive.Response obj;
				if( JsonDeserializer_Shared_RewardBoxReceive_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxLatest.Request)){
				Shared.RewardBoxLatest.Request obj;
				if( JsonDeserializer_Shared_RewardBoxLatest_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.RewardBoxLatest.Response)){
				Shared.RewardBoxLatest.Response obj;
				if( JsonDeserializer_Shared_RewardBoxLatest_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MailCheckCount is a single pair.
			if (objType == typeof(Shared.MailCheckCount.Request)){
				Shared.MailCheckCount.Request obj;
				if( JsonDeserializer_Shared_MailCheckCount_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MailCheckCount.Response)){
				Shared.MailCheckCount.Response obj;
				if( JsonDeserializer_Shared_MailCheckCount_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ShopList, BuyItem, BuyToken and BuyMonthly are shop groups, separate from the
			// Shop*Data types later.
			if (objType == typeof(Shared.ShopList.Request)){
				Shared.ShopList.Request obj;
				if( JsonDeserializer_Shared_ShopList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ShopList.Response)){
				Shared.ShopList.Response obj;
				if( JsonDeserializer_Shared_ShopList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyItem.Request)){
				Shared.BuyItem.Request obj;
				if( JsonDeserializer_Shared_BuyItem_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyItem.Response)){
				Shared.BuyItem.Response obj;
				if( JsonDeserializer_Shared_BuyItem_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyToken.Request)){
				Shared.BuyToken.Request obj;
				if( JsonDeserializer_Shared_BuyToken_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyToken.Response)){
				Shared.BuyToken.Response obj;
				if( JsonDeserializer_Shared_BuyToken_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BuyMonthly is separate from ShopMonthlyData and UserMonthlyInfo.
			if (objType == typeof(Shared.BuyMonthly.Request)){
				Shared.BuyMonthly.Request obj;
				if( JsonDeserializer_Shared_BuyMonthly_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyMonthly.Response)){
				Shared.BuyMonthly.Response obj;
				if( JsonDeserializer_Shared_BuyMonthly_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GreetMessage is separate from the Message groups above.
			if (objType == typeof(Shared.GreetMessage.Request)){
				Shared.GreetMessage.Request obj;
				if( JsonDeserializer_Shared_GreetMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.GreetMessage.Response)){
				Shared.GreetMessage.Response obj;
				if( JsonDeserializer_Shared_GreetMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AvatarChange, ChangeAvatarSkin and BuyAvatarSkin are separate from
			// Shared.DataClass.AvatarSkinData.
			if (objType == typeof(Shared.AvatarChange.Request)){
				Shared.AvatarChange.Request obj;
				if( JsonDeserializer_Shared_AvatarChange_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.AvatarChange.Response)){
				Shared.AvatarChange.Response obj;
				if( JsonDeserializer_Shared_AvatarChange_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ChangeAvatarSkin.Request)){
				Shared.ChangeAvatarSkin.Request obj;
				if( JsonDeserializer_Shared_ChangeAvatarSkin_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.ChangeAvatarSkin.Response)){
				Shared.ChangeAvatarSkin.Response obj;
				if( JsonDeserializer_Shared_ChangeAvatarSkin_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyAvatarSkin.Request)){
				Shared.BuyAvatarSkin.Request obj;
				if( JsonDeserializer_Shared_BuyAvatarSkin_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.BuyAvatarSkin.Response)){
				Shared.BuyAvatarSkin.Response obj;
				if( JsonDeserializer_Shared_BuyAvatarSkin_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EmblemList, SelectEmblem and PurchaseEmblem are separate from EmblemData and
			// UserEmblemRankData near the top.
			if (objType == typeof(Shared.EmblemList.Request)){
				Shared.EmblemList.Request obj;
				if( JsonDeserializer_Shared_EmblemList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EmblemList.Response)){
				Shared.EmblemList.Response obj;
				if( JsonDeserializer_Shared_EmblemList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SelectEmblem.Request)){
				Shared.SelectEmblem.Request obj;
				if( JsonDeserializer_Shared_SelectEmblem_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.SelectEmblem.Response)){
				Shared.SelectEmblem.Response obj;
				if( JsonDeserializer_Shared_SelectEmblem_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.PurchaseEmblem.Request)){
				Shared.PurchaseEmblem.Request obj;
				if( JsonDeserializer_Shared_PurchaseEmblem_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.PurchaseEmblem.Response)){
				Shared.PurchaseEmblem.Response obj;
				if( JsonDeserializer_Shared_PurchaseEmblem_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CurrentDeckNo is separate from ChangeDeck, EmptyDeck and EquipDeck.
			if (objType == typeof(Shared.CurrentDeckNo.Request)){
				Shared.CurrentDeckNo.Request obj;
				if( JsonDeserializer_Shared_CurrentDeckNo_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CurrentDeckNo.Response)){
				Shared.CurrentDeckNo.Response obj;
				if( JsonDeserializer_Shared_CurrentDeckNo_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MyInfoDetail and MainMenuState are separate groups.
			if (objType == typeof(Shared.MyInfoDetail.Request)){
				Shared.MyInfoDetail.Request obj;
				if( JsonDeserializer_Shared_MyInfoDetail_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MyInfoDetail.Response)){
				Shared.MyInfoDetail.Response obj;
				if( JsonDeserializer_Shared_MyInfoDetail_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MainMenuState.Request)){
				Shared.MainMenuState.Request obj;
				if( JsonDeserializer_Shared_MainMenuState_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.MainMenuState.Response)){
				Shared.MainMenuState.Response obj;
				if( JsonDeserializer_Shared_MainMenuState_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TestLongPoll and TestLog are dispatched like any other group.
			if (objType == typeof(Shared.TestLongPoll.Request)){
				Shared.TestLongPoll.Request obj;
				if( JsonDeserializer_Shared_TestLongPoll_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TestLongPoll.Response)){
				Shared.TestLongPoll.Response obj;
				if( JsonDeserializer_Shared_TestLongPoll_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TestLog.Request)){
				Shared.TestLog.Request obj;
				if( JsonDeserializer_Shared_TestLog_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.TestLog.Response)){
				Shared.TestLog.Response obj;
				if( JsonDeserializer_Shared_TestLog_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Tutorial.CompleteTutorial keeps both levels in its helper name; it is
			// separate from the TutorialSequence and TutorialClearData data types.
			if (objType == typeof(Shared.Tutorial.CompleteTutorial.Request)){
				Shared.Tutorial.CompleteTutorial.Request obj;
				if( JsonDeserializer_Shared_Tutorial_CompleteTutorial_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Tutorial.CompleteTutorial.Response)){
				Shared.Tutorial.CompleteTutorial.Response obj;
				if( JsonDeserializer_Shared_Tutorial_CompleteTutorial_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Update and UpdateTime are separate groups; Update.Request is the 360th test.
			if (objType == typeof(Shared.Update.Request)){
				Shared.Update.Request obj;
				if( JsonDeserializer_Shared_Update_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Update.Response)){
				Shared.Update.Response obj;
				if( JsonDeserializer_Shared_Update_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.UpdateTime.Request)){
				Shared.UpdateTime.Request obj;
				if( JsonDeserializer_Shared_UpdateTime_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.UpdateTime.Response)){
				Shared.UpdateTime.Response obj;
				if( JsonDeserializer_Shared_UpdateTime_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Card groups (Enhance, Evolve, UniqueEmpower, Lock, Sell, Refresh, SelectEvolve)
			// are separate from the CardEnhanceInfo and CardEvolveInfo data types.
			if (objType == typeof(Shared.CardEnhance.Request)){
				Shared.CardEnhance.Request obj;
				if( JsonDeserializer_Shared_CardEnhance_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardEnhance.Response)){
				Shared.CardEnhance.Response obj;
				if( JsonDeserializer_Shared_CardEnhance_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardEvolve.Request)){
				Shared.CardEvolve.Request obj;
				if( JsonDeserializer_Shared_CardEvolve_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardEvolve.Response)){
				Shared.CardEvolve.Response obj;
				if( JsonDeserializer_Shared_CardEvolve_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CardUniqueEmpower is separate from Shared.DataClass.CraftUniqueRawData.
			if (objType == typeof(Shared.CardUniqueEmpower.Request)){
				Shared.CardUniqueEmpower.Request obj;
				if( JsonDeserializer_Shared_CardUniqueEmpower_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardUniqueEmpower.Response)){
				Shared.CardUniqueEmpower.Response obj;
				if( JsonDeserializer_Shared_CardUniqueEmpower_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardLock.Request)){
				Shared.CardLock.Request obj;
				if( JsonDeserializer_Shared_CardLock_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardLock.Response)){
				Shared.CardLock.Response obj;
				if( JsonDeserializer_Shared_CardLock_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardSell.Request)){
				Shared.CardSell.Request obj;
				if( JsonDeserializer_Shared_CardSell_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardSell.Response)){
				Shared.CardSell.Response obj;
				if( JsonDeserializer_Shared_CardSell_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardRefresh.Request)){
				Shared.CardRefresh.Request obj;
				if( JsonDeserializer_Shared_CardRefresh_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardRefresh.Response)){
				Shared.CardRefresh.Response obj;
				if( JsonDeserializer_Shared_CardRefresh_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CardSelectEvolve is separate from CardEvolve above.
			if (objType == typeof(Shared.CardSelectEvolve.Request)){
				Shared.CardSelectEvolve.Request obj;
				if( JsonDeserializer_Shared_CardSelectEvolve_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CardSelectEvolve.Response)){
				Shared.CardSelectEvolve.Response obj;
				if( JsonDeserializer_Shared_CardSelectEvolve_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EmptyDeck and EquipDeck are separate groups.
			if (objType == typeof(Shared.EmptyDeck.Request)){
				Shared.EmptyDeck.Request obj;
				if( JsonDeserializer_Shared_EmptyDeck_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EmptyDeck.Response)){
				Shared.EmptyDeck.Response obj;
				if( JsonDeserializer_Shared_EmptyDeck_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EquipDeck.Request)){
				Shared.EquipDeck.Request obj;
				if( JsonDeserializer_Shared_EquipDeck_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EquipDeck.Response)){
				Shared.EquipDeck.Response obj;
				if( JsonDeserializer_Shared_EquipDeck_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CraftData, CraftCreate, CraftBreak and CraftQRare are message groups, separate from
			// the Craft data types near the top.
			if (objType == typeof(Shared.CraftData.Request)){
				Shared.CraftData.Request obj;
				if( JsonDeserializer_Shared_CraftData_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftData.Response)){
				Shared.CraftData.Response obj;
				if( JsonDeserializer_Shared_CraftData_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftCreate.Request)){
				Shared.CraftCreate.Request obj;
				if( JsonDeserializer_Shared_CraftCreate_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftCreate.Response)){
				Shared.CraftCreate.Response obj;
				if( JsonDeserializer_Shared_CraftCreate_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftBreak.Request)){
				Shared.CraftBreak.Request obj;
				if( JsonDeserializer_Shared_CraftBreak_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftBreak.Response)){
				Shared.CraftBreak.Response obj;
				if( JsonDeserializer_Shared_CraftBreak_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftQRare.Request)){
				Shared.CraftQRare.Request obj;
				if( JsonDeserializer_Shared_CraftQRare_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.CraftQRare.Response)){
				Shared.CraftQRare.Response obj;
				if( JsonDeserializer_Shared_CraftQRare_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.EndlessArea.Request is the 390th test, separate from the EndlessArea data
			// types and from CheatEndlessArea.
			if (objType == typeof(Shared.EndlessArea.Request)){
				Shared.EndlessArea.Request obj;
				if( JsonDeserializer_Shared_EndlessArea_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EndlessArea.Response)){
				Shared.EndlessArea.Response obj;
				if( JsonDeserializer_Shared_EndlessArea_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EndlessAreaAddMessage and EndlessAreaAddMessageList are separate groups.
			if (objType == typeof(Shared.EndlessAreaAddMessage.Request)){
				Shared.EndlessAreaAddMessage.Request obj;
				if( JsonDeserializer_Shared_EndlessAreaAddMessage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EndlessAreaAddMessage.Response)){
				Shared.EndlessAreaAddMessage.Response obj;
				if( JsonDeserializer_Shared_EndlessAreaAddMessage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EndlessAreaAddMessageList.Request)){
				Shared.EndlessAreaAddMessageList.Request obj;
				if( JsonDeserializer_Shared_EndlessAreaAddMessageList_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EndlessAreaAddMessageList.Response)){
				Shared.EndlessAreaAddMessageList.Response obj;
				if( JsonDeserializer_Shared_EndlessAreaAddMessageList_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EndlessRecoverHp is separate from the Recover groups.
			if (objType == typeof(Shared.EndlessRecoverHp.Request)){
				Shared.EndlessRecoverHp.Request obj;
				if( JsonDeserializer_Shared_EndlessRecoverHp_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.EndlessRecoverHp.Response)){
				Shared.EndlessRecoverHp.Response obj;
				if( JsonDeserializer_Shared_EndlessRecoverHp_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Storage, StorageAdd, StorageRemove and StorageExtend close the message groups.
			if (objType == typeof(Shared.Storage.Request)){
				Shared.Storage.Request obj;
				if( JsonDeserializer_Shared_Storage_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Storage.Response)){
				Shared.Storage.Response obj;
				if( JsonDeserializer_Shared_Storage_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageAdd.Request)){
				Shared.StorageAdd.Request obj;
				if( JsonDeserializer_Shared_StorageAdd_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageAdd.Response)){
				Shared.StorageAdd.Response obj;
				if( JsonDeserializer_Shared_StorageAdd_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageRemove.Request)){
				Shared.StorageRemove.Request obj;
				if( JsonDeserializer_Shared_StorageRemove_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageRemove.Response)){
				Shared.StorageRemove.Response obj;
				if( JsonDeserializer_Shared_StorageRemove_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageExtend.Request)){
				Shared.StorageExtend.Request obj;
				if( JsonDeserializer_Shared_StorageExtend_Request.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.StorageExtend.Response)){
				Shared.StorageExtend.Response obj;
				if( JsonDeserializer_Shared_StorageExtend_Response.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// After the message groups the list goes back to Shared.DataClass types. The order
			// does not group types by namespace, so searching the file for the type name is the
			// reliable way to find a branch.
			if (objType == typeof(Shared.DataClass.GachaRoomData)){
				Shared.DataClass.GachaRoomData obj;
				if( JsonDeserializer_Shared_DataClass_GachaRoomData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventBaseData)){
				Shared.DataClass.EventBaseData obj;
				if( JsonDeserializer_Shared_DataClass_EventBaseData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The auction gacha data types follow, separate from the auction gacha message groups.
			if (objType == typeof(Shared.DataClass.AuctionGachaData)){
				Shared.DataClass.AuctionGachaData obj;
				if( JsonDeserializer_Shared_DataClass_AuctionGachaData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AuctionGachaReward)){
				Shared.DataClass.AuctionGachaReward obj;
				if( JsonDeserializer_Shared_DataClass_AuctionGachaReward.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AuctionGachaProgressData)){
				Shared.DataClass.AuctionGachaProgressData obj;
				if( JsonDeserializer_Shared_DataClass_AuctionGachaProgressData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AuctionGachaRewardProgressData)){
				Shared.DataClass.AuctionGachaRewardProgressData obj;
				if( JsonDeserializer_Shared_DataClass_AuctionGachaRewardProgressData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AuctionGachaHistory)){
				Shared.DataClass.AuctionGachaHistory obj;
				if( JsonDeserializer_Shared_DataClass_AuctionGachaHistory.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GachaSubInfo is matched alone.
			if (objType == typeof(Shared.DataClass.GachaSubInfo)){
				Shared.DataClass.GachaSubInfo obj;
				if( JsonDeserializer_Shared_DataClass_GachaSubInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.Classes.ConfigData and GameConfigData live in a different namespace from
			// DataClass, and their helpers carry Classes in the name.
			if (objType == typeof(Shared.Classes.ConfigData)){
				Shared.Classes.ConfigData obj;
				if( JsonDeserializer_Shared_Classes_ConfigData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.Classes.GameConfigData)){
				Shared.Classes.GameConfigData obj;
				if( JsonDeserializer_Shared_Classes_GameConfigData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The rank data types follow; RankNumberInfo is the 416th test.
			if (objType == typeof(Shared.DataClass.RankNumberInfo)){
				Shared.DataClass.RankNumberInfo obj;
				if( JsonDeserializer_Shared_DataClass_RankNumberInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RankData)){
				Shared.DataClass.RankData obj;
				if( JsonDeserializer_Shared_DataClass_RankData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RankKeyData)){
				Shared.DataClass.RankKeyData obj;
				if( JsonDeserializer_Shared_DataClass_RankKeyData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WorldBossSeasonRankData and WorldBossSeasonRankListData are separate types.
			if (objType == typeof(Shared.DataClass.WorldBossSeasonRankData)){
				Shared.DataClass.WorldBossSeasonRankData obj;
				if( JsonDeserializer_Shared_DataClass_WorldBossSeasonRankData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WorldBossSeasonRankListData)){
				Shared.DataClass.WorldBossSeasonRankListData obj;
				if( JsonDeserializer_Shared_DataClass_WorldBossSeasonRankListData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Shop data types follow, separate from the shop message groups.
			if (objType == typeof(Shared.DataClass.ShopCashData)){
				Shared.DataClass.ShopCashData obj;
				if( JsonDeserializer_Shared_DataClass_ShopCashData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopMonthlyData)){
				Shared.DataClass.ShopMonthlyData obj;
				if( JsonDeserializer_Shared_DataClass_ShopMonthlyData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopItemData)){
				Shared.DataClass.ShopItemData obj;
				if( JsonDeserializer_Shared_DataClass_ShopItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserMonthlyInfo)){
				Shared.DataClass.UserMonthlyInfo obj;
				if( JsonDeserializer_Shared_DataClass_UserMonthlyInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopItemLimitInfo)){
				Shared.DataClass.ShopItemLimitInfo obj;
				if( JsonDeserializer_Shared_DataClass_ShopItemLimitInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopPackageData)){
				Shared.DataClass.ShopPackageData obj;
				if( JsonDeserializer_Shared_DataClass_ShopPackageData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopItemSettingInfo)){
				Shared.DataClass.ShopItemSettingInfo obj;
				if( JsonDeserializer_Shared_DataClass_ShopItemSettingInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShopItemInfo)){
				Shared.DataClass.ShopItemInfo obj;
				if( JsonDeserializer_Shared_DataClass_ShopItemInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EventPointRewardData is separate from SeasonEventPointRewardData near the top.
			if (objType == typeof(Shared.DataClass.EventPointRewardData)){
				Shared.DataClass.EventPointRewardData obj;
				if( JsonDeserializer_Shared_DataClass_EventPointRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The CutScene data types follow; CutSceneBaseData and CutSceneData are separate
			// types, and each has its own branch.
			if (objType == typeof(Shared.DataClass.CutSceneBaseData)){
				Shared.DataClass.CutSceneBaseData obj;
				if( JsonDeserializer_Shared_DataClass_CutSceneBaseData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CutSceneData)){
				Shared.DataClass.CutSceneData obj;
				if( JsonDeserializer_Shared_DataClass_CutSceneData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BackgroundCustomDataRaw is matched alone.
			if (objType == typeof(Shared.DataClass.BackgroundCustomDataRaw)){
				Shared.DataClass.BackgroundCustomDataRaw obj;
				if( JsonDeserializer_Shared_DataClass_BackgroundCustomDataRaw.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CutSceneFxInfoData)){
				Shared.DataClass.CutSceneFxInfoData obj;
				if( JsonDeserializer_Shared_DataClass_CutSceneFxInfoData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.NoticeData)){
				Shared.DataClass.NoticeData obj;
				if( JsonDeserializer_Shared_DataClass_NoticeData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GiveData and GiveDataRaw are separate types whose names differ only by the Raw
			// suffix.
			if (objType == typeof(Shared.DataClass.GiveData)){
				Shared.DataClass.GiveData obj;
				if( JsonDeserializer_Shared_DataClass_GiveData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.GiveDataRaw)){
				Shared.DataClass.GiveDataRaw obj;
				if( JsonDeserializer_Shared_DataClass_GiveDataRaw.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MissionData and UserMissionInfo are separate from the Mission group types.
			if (objType == typeof(Shared.DataClass.MissionData)){
				Shared.DataClass.MissionData obj;
				if( JsonDeserializer_Shared_DataClass_MissionData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserMissionInfo)){
				Shared.DataClass.UserMissionInfo obj;
				if( JsonDeserializer_Shared_DataClass_UserMissionInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.PopupData)){
				Shared.DataClass.PopupData obj;
				if( JsonDeserializer_Shared_DataClass_PopupData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// PieceData is separate from AdventureGetPieceData later.
			if (objType == typeof(Shared.DataClass.PieceData)){
				Shared.DataClass.PieceData obj;
				if( JsonDeserializer_Shared_DataClass_PieceData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EmotionData)){
				Shared.DataClass.EmotionData obj;
				if( JsonDeserializer_Shared_DataClass_EmotionData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ReportData, ReportDataWithLeader and ReportLogData are three separate types.
			if (objType == typeof(Shared.DataClass.ReportData)){
				Shared.DataClass.ReportData obj;
				if( JsonDeserializer_Shared_DataClass_ReportData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ReportDataWithLeader)){
				Shared.DataClass.ReportDataWithLeader obj;
				if( JsonDeserializer_Shared_DataClass_ReportDataWithLeader.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ReportLogData)){
				Shared.DataClass.ReportLogData obj;
				if( JsonDeserializer_Shared_DataClass_ReportLogData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TutorialSequence and TutorialClearData are separate from Tutorial.CompleteTutorial.
			if (objType == typeof(Shared.DataClass.TutorialSequence)){
				Shared.DataClass.TutorialSequence obj;
				if( JsonDeserializer_Shared_DataClass_TutorialSequence.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.TutorialClearData)){
				Shared.DataClass.TutorialClearData obj;
				if( JsonDeserializer_Shared_DataClass_TutorialClearData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Skill data types follow; SkillData is the 447th test.
			if (objType == typeof(Shared.DataClass.SkillData)){
				Shared.DataClass.SkillData obj;
				if( JsonDeserializer_Shared_DataClass_SkillData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.SkillBuffInfo)){
				Shared.DataClass.SkillBuffInfo obj;
				if( JsonDeserializer_Shared_DataClass_SkillBuffInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.SkillDescData)){
				Shared.DataClass.SkillDescData obj;
				if( JsonDeserializer_Shared_DataClass_SkillDescData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BuffData is separate from UserBuffData and EventBuffData.
			if (objType == typeof(Shared.DataClass.BuffData)){
				Shared.DataClass.BuffData obj;
				if( JsonDeserializer_Shared_DataClass_BuffData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Adventure data types follow, separate from the Adventure group.
			if (objType == typeof(Shared.DataClass.UserAreaMapData)){
				Shared.DataClass.UserAreaMapData obj;
				if( JsonDeserializer_Shared_DataClass_UserAreaMapData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserAdventureData)){
				Shared.DataClass.UserAdventureData obj;
				if( JsonDeserializer_Shared_DataClass_UserAdventureData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserAdventureDataSub is separate from UserAdventureData.
			if (objType == typeof(Shared.DataClass.UserAdventureDataSub)){
				Shared.DataClass.UserAdventureDataSub obj;
				if( JsonDeserializer_Shared_DataClass_UserAdventureDataSub.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureWarpData)){
				Shared.DataClass.AdventureWarpData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureWarpData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureSpeakData)){
				Shared.DataClass.AdventureSpeakData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureSpeakData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureBranchData)){
				Shared.DataClass.AdventureBranchData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureBranchData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureRandomBranchData)){
				Shared.DataClass.AdventureRandomBranchData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureRandomBranchData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureFriendData)){
				Shared.DataClass.AdventureFriendData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureFriendData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AdventureGetPieceData)){
				Shared.DataClass.AdventureGetPieceData obj;
				if( JsonDeserializer_Shared_DataClass_AdventureGetPieceData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// DimensionRewardData is separate from the Dimension group.
			if (objType == typeof(Shared.DataClass.DimensionRewardData)){
				Shared.DataClass.DimensionRewardData obj;
				if( JsonDeserializer_Shared_DataClass_DimensionRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CommonData and CommonTableBaseData are separate types.
			if (objType == typeof(Shared.DataClass.CommonData)){
				Shared.DataClass.CommonData obj;
				if( JsonDeserializer_Shared_DataClass_CommonData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CommonTableBaseData)){
				Shared.DataClass.CommonTableBaseData obj;
				if( JsonDeserializer_Shared_DataClass_CommonTableBaseData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// DeviceToken and EnableContent are separate types.
			if (objType == typeof(Shared.DataClass.DeviceToken)){
				Shared.DataClass.DeviceToken obj;
				if( JsonDeserializer_Shared_DataClass_DeviceToken.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EnableContent)){
				Shared.DataClass.EnableContent obj;
				if( JsonDeserializer_Shared_DataClass_EnableContent.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Event data types follow; EventImageBannerData is the 465th test.
			if (objType == typeof(Shared.DataClass.EventImageBannerData)){
				Shared.DataClass.EventImageBannerData obj;
				if( JsonDeserializer_Shared_DataClass_EventImageBannerData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventZoneActiveData)){
				Shared.DataClass.EventZoneActiveData obj;
				if( JsonDeserializer_Shared_DataClass_EventZoneActiveData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventBuffData)){
				Shared.DataClass.EventBuffData obj;
				if( JsonDeserializer_Shared_DataClass_EventBuffData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EventDailyBonusElement and EventDailyBonusData are separate types.
			if (objType == typeof(Shared.DataClass.EventDailyBonusElement)){
				Shared.DataClass.EventDailyBonusElement obj;
				if( JsonDeserializer_Shared_DataClass_EventDailyBonusElement.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventDailyBonusData)){
				Shared.DataClass.EventDailyBonusData obj;
				if( JsonDeserializer_Shared_DataClass_EventDailyBonusData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EventMonsterData is separate from GetEventMonsterList.
			if (objType == typeof(Shared.DataClass.EventMonsterData)){
				Shared.DataClass.EventMonsterData obj;
				if( JsonDeserializer_Shared_DataClass_EventMonsterData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventWorldBossData)){
				Shared.DataClass.EventWorldBossData obj;
				if( JsonDeserializer_Shared_DataClass_EventWorldBossData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventWorldBossAppearData)){
				Shared.DataClass.EventWorldBossAppearData obj;
				if( JsonDeserializer_Shared_DataClass_EventWorldBossAppearData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RefinedRewardBoxData is separate from RewardBoxData.
			if (objType == typeof(Shared.DataClass.RefinedRewardBoxData)){
				Shared.DataClass.RefinedRewardBoxData obj;
				if( JsonDeserializer_Shared_DataClass_RefinedRewardBoxData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventTriggerData)){
				Shared.DataClass.EventTriggerData obj;
				if( JsonDeserializer_Shared_DataClass_EventTriggerData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TimeLimitedBonusRewardData and TimeLimitedBonusInfo are separate types.
			if (objType == typeof(Shared.DataClass.TimeLimitedBonusRewardData)){
				Shared.DataClass.TimeLimitedBonusRewardData obj;
				if( JsonDeserializer_Shared_DataClass_TimeLimitedBonusRewardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.TimeLimitedBonusInfo)){
				Shared.DataClass.TimeLimitedBonusInfo obj;
				if( JsonDeserializer_Shared_DataClass_TimeLimitedBonusInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EventRewardBase is matched only when T is exactly EventRewardBase. Asking for a type
			// derived from it reaches this test but fails it, because the comparison is equality.
			if (objType == typeof(Shared.DataClass.EventRewardBase)){
				Shared.DataClass.EventRewardBase obj;
				if( JsonDeserializer_Shared_DataClass_EventRewardBase.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EventComebackBonusReward and EventComebackBonusData are separate types.
			if (objType == typeof(Shared.DataClass.EventComebackBonusReward)){
				Shared.DataClass.EventComebackBonusReward obj;
				if( JsonDeserializer_Shared_DataClass_EventComebackBonusReward.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventComebackBonusData)){
				Shared.DataClass.EventComebackBonusData obj;
				if( JsonDeserializer_Shared_DataClass_EventComebackBonusData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventPremiumSaleData)){
				Shared.DataClass.EventPremiumSaleData obj;
				if( JsonDeserializer_Shared_DataClass_EventPremiumSaleData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.EventNewUserBonusData)){
				Shared.DataClass.EventNewUserBonusData obj;
				if( JsonDeserializer_Shared_DataClass_EventNewUserBonusData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Item data types follow; ItemData is the 482nd test.
			if (objType == typeof(Shared.DataClass.ItemData)){
				Shared.DataClass.ItemData obj;
				if( JsonDeserializer_Shared_DataClass_ItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserItemData)){
				Shared.DataClass.UserItemData obj;
				if( JsonDeserializer_Shared_DataClass_UserItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserCustomItemData)){
				Shared.DataClass.UserCustomItemData obj;
				if( JsonDeserializer_Shared_DataClass_UserCustomItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RewardItemData is separate from the RewardBox types below.
			if (objType == typeof(Shared.DataClass.RewardItemData)){
				Shared.DataClass.RewardItemData obj;
				if( JsonDeserializer_Shared_DataClass_RewardItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.NortatorItemData)){
				Shared.DataClass.NortatorItemData obj;
				if( JsonDeserializer_Shared_DataClass_NortatorItemData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The RewardBox data types follow; RewardBoxData is separate from RewardBoxDataForDb
			// and RewardBoxDataSub.
			if (objType == typeof(Shared.DataClass.RewardBoxData)){
				Shared.DataClass.RewardBoxData obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataForDb)){
				Shared.DataClass.RewardBoxDataForDb obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataForDb.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataSub)){
				Shared.DataClass.RewardBoxDataSub obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataSub.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RewardBoxDataMoney, Card, Cash, Ticket, Item and Fp are each separate types, and
			// each has its own branch.
			if (objType == typeof(Shared.DataClass.RewardBoxDataMoney)){
				Shared.DataClass.RewardBoxDataMoney obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataMoney.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataCard)){
				Shared.DataClass.RewardBoxDataCard obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataCard.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataCash)){
				Shared.DataClass.RewardBoxDataCash obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataCash.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataTicket)){
				Shared.DataClass.RewardBoxDataTicket obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataTicket.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataItem)){
				Shared.DataClass.RewardBoxDataItem obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataItem.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardBoxDataFp)){
				Shared.DataClass.RewardBoxDataFp obj;
				if( JsonDeserializer_Shared_DataClass_RewardBoxDataFp.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MessageData is separate from the Message groups.
			if (objType == typeof(Shared.DataClass.MessageData)){
				Shared.DataClass.MessageData obj;
				if( JsonDeserializer_Shared_DataClass_MessageData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// MonsterData and UserMonsterData are separate types.
			if (objType == typeof(Shared.DataClass.MonsterData)){
				Shared.DataClass.MonsterData obj;
				if( JsonDeserializer_Shared_DataClass_MonsterData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserMonsterData)){
				Shared.DataClass.UserMonsterData obj;
				if( JsonDeserializer_Shared_DataClass_UserMonsterData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// AccountInfo is separate from RegisterAccount and DeleteAccount.
			if (objType == typeof(Shared.DataClass.AccountInfo)){
				Shared.DataClass.AccountInfo obj;
				if( JsonDeserializer_Shared_DataClass_AccountInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// FriendInfo, FriendInfoDetail and FriendRequestInfo are data types.
			if (objType == typeof(Shared.DataClass.FriendInfo)){
				Shared.DataClass.FriendInfo obj;
				if( JsonDeserializer_Shared_DataClass_FriendInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.FriendInfoDetail)){
				Shared.DataClass.FriendInfoDetail obj;
				if( JsonDeserializer_Shared_DataClass_FriendInfoDetail.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.FriendRequestInfo)){
				Shared.DataClass.FriendRequestInfo obj;
				if( JsonDeserializer_Shared_DataClass_FriendRequestInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// LevelUpInfo and LevelUpData are separate types.
			if (objType == typeof(Shared.DataClass.LevelUpInfo)){
				Shared.DataClass.LevelUpInfo obj;
				if( JsonDeserializer_Shared_DataClass_LevelUpInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// TimeStatInfo and TimeStatInfoWithMax are separate types.
			if (objType == typeof(Shared.DataClass.TimeStatInfo)){
				Shared.DataClass.TimeStatInfo obj;
				if( JsonDeserializer_Shared_DataClass_TimeStatInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.TimeStatInfoWithMax)){
				Shared.DataClass.TimeStatInfoWithMax obj;
				if( JsonDeserializer_Shared_DataClass_TimeStatInfoWithMax.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Card data types follow; CardCollection is the 506th test.
			if (objType == typeof(Shared.DataClass.CardCollection)){
				Shared.DataClass.CardCollection obj;
				if( JsonDeserializer_Shared_DataClass_CardCollection.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.LevelUpData)){
				Shared.DataClass.LevelUpData obj;
				if( JsonDeserializer_Shared_DataClass_LevelUpData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CardExpData)){
				Shared.DataClass.CardExpData obj;
				if( JsonDeserializer_Shared_DataClass_CardExpData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CardDeckInfo)){
				Shared.DataClass.CardDeckInfo obj;
				if( JsonDeserializer_Shared_DataClass_CardDeckInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BoosterInfo is separate from CheatBooster.
			if (objType == typeof(Shared.DataClass.BoosterInfo)){
				Shared.DataClass.BoosterInfo obj;
				if( JsonDeserializer_Shared_DataClass_BoosterInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EggData, SupporterData, AccelEggData and AccelEggFpCostInfo are data types.
			if (objType == typeof(Shared.DataClass.EggData)){
				Shared.DataClass.EggData obj;
				if( JsonDeserializer_Shared_DataClass_EggData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.SupporterData)){
				Shared.DataClass.SupporterData obj;
				if( JsonDeserializer_Shared_DataClass_SupporterData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AccelEggData)){
				Shared.DataClass.AccelEggData obj;
				if( JsonDeserializer_Shared_DataClass_AccelEggData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.AccelEggFpCostInfo)){
				Shared.DataClass.AccelEggFpCostInfo obj;
				if( JsonDeserializer_Shared_DataClass_AccelEggFpCostInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// RewardTableData is matched alone.
			if (objType == typeof(Shared.DataClass.RewardTableData)){
				Shared.DataClass.RewardTableData obj;
				if( JsonDeserializer_Shared_DataClass_RewardTableData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WebSocket types follow; WebPacketData is the 516th test.
			if (objType == typeof(Shared.WebSocket.WebPacketData)){
				Shared.WebSocket.WebPacketData obj;
				if( JsonDeserializer_Shared_WebSocket_WebPacketData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.WebSocket.Ping is the 517th test and differs from Shared.Ping.Request.
			if (objType == typeof(Shared.WebSocket.Ping)){
				Shared.WebSocket.Ping obj;
				if( JsonDeserializer_Shared_WebSocket_Ping.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.WebSocket.Pong)){
				Shared.WebSocket.Pong obj;
				if( JsonDeserializer_Shared_WebSocket_Pong.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Shared.WebSocket.Login is the 519th test; LoginRes is separate.
			if (objType == typeof(Shared.WebSocket.Login)){
				Shared.WebSocket.Login obj;
				if( JsonDeserializer_Shared_WebSocket_Login.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.WebSocket.LoginRes)){
				Shared.WebSocket.LoginRes obj;
				if( JsonDeserializer_Shared_WebSocket_LoginRes.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.WebSocket.Logout)){
				Shared.WebSocket.Logout obj;
				if( JsonDeserializer_Shared_WebSocket_Logout.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Heartbeat is separate from Ping and Pong.
			if (objType == typeof(Shared.WebSocket.Heartbeat)){
				Shared.WebSocket.Heartbeat obj;
				if( JsonDeserializer_Shared_WebSocket_Heartbeat.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// EmotionLog and the four gacha log and info types below are written without a
			// namespace, so the typeof test and the helper name carry only the bare name. They
			// resolve from the enclosing Shared namespace or the global one.
			if (objType == typeof(EmotionLog)){
				EmotionLog obj;
				if( JsonDeserializer_EmotionLog.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GachaRoomLog is separate from Shared.DataClass.GachaRoomData.
			if (objType == typeof(GachaRoomLog)){
				GachaRoomLog obj;
				if( JsonDeserializer_GachaRoomLog.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(GachaRoomInfo)){
				GachaRoomInfo obj;
				if( JsonDeserializer_GachaRoomInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// GachaRoomCardInfo and GachaActionLog are separate types.
			if (objType == typeof(GachaRoomCardInfo)){
				GachaRoomCardInfo obj;
				if( JsonDeserializer_GachaRoomCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(GachaActionLog)){
				GachaActionLog obj;
				if( JsonDeserializer_GachaActionLog.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleWebSocketLog and BattleWebSocketLogSub are separate types.
			if (objType == typeof(Shared.DataClass.BattleWebSocketLog)){
				Shared.DataClass.BattleWebSocketLog obj;
				if( JsonDeserializer_Shared_DataClass_BattleWebSocketLog.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleWebSocketLogSub)){
				Shared.DataClass.BattleWebSocketLogSub obj;
				if( JsonDeserializer_Shared_DataClass_BattleWebSocketLogSub.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WebSocket* data types follow; WebSocketUpdateWaitStatusBattleSummon is the 530th
			// test.
			if (objType == typeof(Shared.DataClass.WebSocketUpdateWaitStatusBattleSummon)){
				Shared.DataClass.WebSocketUpdateWaitStatusBattleSummon obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketUpdateWaitStatusBattleSummon.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketPartyMemberChange)){
				Shared.DataClass.WebSocketPartyMemberChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketPartyMemberChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketStatChange)){
				Shared.DataClass.WebSocketStatChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketStatChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WebSocketSkill types (Casting, TargetChange, CastingCancel, plain, Hit) are each
			// separate.
			if (objType == typeof(Shared.DataClass.WebSocketSkillCasting)){
				Shared.DataClass.WebSocketSkillCasting obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkillCasting.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketSkillTargetChange)){
				Shared.DataClass.WebSocketSkillTargetChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkillTargetChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketSkillCastingCancel)){
				Shared.DataClass.WebSocketSkillCastingCancel obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkillCastingCancel.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketSkill)){
				Shared.DataClass.WebSocketSkill obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkill.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketSkillHit)){
				Shared.DataClass.WebSocketSkillHit obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkillHit.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketPassiveSkill is separate from WebSocketSkill.
			if (objType == typeof(Shared.DataClass.WebSocketPassiveSkill)){
				Shared.DataClass.WebSocketPassiveSkill obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketPassiveSkill.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketHpChange and WebSocketMaxHpChange are separate types.
			if (objType == typeof(Shared.DataClass.WebSocketHpChange)){
				Shared.DataClass.WebSocketHpChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketHpChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketSkillDamage and WebSocketNormalAttackDamage are separate types.
			if (objType == typeof(Shared.DataClass.WebSocketSkillDamage)){
				Shared.DataClass.WebSocketSkillDamage obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSkillDamage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketNormalAttackDamage)){
				Shared.DataClass.WebSocketNormalAttackDamage obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketNormalAttackDamage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketMaxHpChange)){
				Shared.DataClass.WebSocketMaxHpChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketMaxHpChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketNormalAttackTime)){
				Shared.DataClass.WebSocketNormalAttackTime obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketNormalAttackTime.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketKill and WebSocketRevive are separate types.
			if (objType == typeof(Shared.DataClass.WebSocketKill)){
				Shared.DataClass.WebSocketKill obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketKill.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketRevive)){
				Shared.DataClass.WebSocketRevive obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketRevive.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketBuff and WebSocketBuffExpire are separate types.
			if (objType == typeof(Shared.DataClass.WebSocketBuff)){
				Shared.DataClass.WebSocketBuff obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBuff.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketBuffExpire)){
				Shared.DataClass.WebSocketBuffExpire obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBuffExpire.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WebSocketBattleEnd types (Solo, Summon, Elite, WorldBoss, EndlessArea, and
			// Challenge later) are each separate.
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndSolo)){
				Shared.DataClass.WebSocketBattleEndSolo obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndSolo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndSummon)){
				Shared.DataClass.WebSocketBattleEndSummon obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndSummon.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndElite)){
				Shared.DataClass.WebSocketBattleEndElite obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndElite.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndWorldBoss)){
				Shared.DataClass.WebSocketBattleEndWorldBoss obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndWorldBoss.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndEndlessArea)){
				Shared.DataClass.WebSocketBattleEndEndlessArea obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndEndlessArea.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketBattleContinue is matched alone.
			if (objType == typeof(Shared.DataClass.WebSocketBattleContinue)){
				Shared.DataClass.WebSocketBattleContinue obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleContinue.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The WebSocketElite types follow; WebSocketEliteMemberChange is the 553rd test.
			if (objType == typeof(Shared.DataClass.WebSocketEliteMemberChange)){
				Shared.DataClass.WebSocketEliteMemberChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteMemberChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteDeckChange)){
				Shared.DataClass.WebSocketEliteDeckChange obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteDeckChange.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketEliteSummonRequest is a data type, not a Request nested in a group.
			if (objType == typeof(Shared.DataClass.WebSocketEliteSummonRequest)){
				Shared.DataClass.WebSocketEliteSummonRequest obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteSummonRequest.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteBattleStart)){
				Shared.DataClass.WebSocketEliteBattleStart obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteBattleStart.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteSummonAgree)){
				Shared.DataClass.WebSocketEliteSummonAgree obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteSummonAgree.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteSummonCancel)){
				Shared.DataClass.WebSocketEliteSummonCancel obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteSummonCancel.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteDismissed)){
				Shared.DataClass.WebSocketEliteDismissed obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteDismissed.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketEliteAway)){
				Shared.DataClass.WebSocketEliteAway obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketEliteAway.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketLoadingComplete is separate from BattleLoadComplete.
			if (objType == typeof(Shared.DataClass.WebSocketLoadingComplete)){
				Shared.DataClass.WebSocketLoadingComplete obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketLoadingComplete.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketSpeak)){
				Shared.DataClass.WebSocketSpeak obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSpeak.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketSendMessage and WebSocketReceiveMessage are separate types.
			if (objType == typeof(Shared.DataClass.WebSocketSendMessage)){
				Shared.DataClass.WebSocketSendMessage obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketSendMessage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketReceiveMessage)){
				Shared.DataClass.WebSocketReceiveMessage obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketReceiveMessage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketChangeImage, WebSocketChangeOpenCost and WebSocketChangeOpenState are each
			// separate.
			if (objType == typeof(Shared.DataClass.WebSocketChangeImage)){
				Shared.DataClass.WebSocketChangeImage obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketChangeImage.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketChangeOpenCost)){
				Shared.DataClass.WebSocketChangeOpenCost obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketChangeOpenCost.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketChangeOpenState)){
				Shared.DataClass.WebSocketChangeOpenState obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketChangeOpenState.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.WebSocketMissionUpdate)){
				Shared.DataClass.WebSocketMissionUpdate obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketMissionUpdate.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// WebSocketBattleEndChallenge is listed apart from the other BattleEnd types.
			if (objType == typeof(Shared.DataClass.WebSocketBattleEndChallenge)){
				Shared.DataClass.WebSocketBattleEndChallenge obj;
				if( JsonDeserializer_Shared_DataClass_WebSocketBattleEndChallenge.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Zone data types follow; MiddleZoneData is the 571st test.
			if (objType == typeof(Shared.DataClass.MiddleZoneData)){
				Shared.DataClass.MiddleZoneData obj;
				if( JsonDeserializer_Shared_DataClass_MiddleZoneData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.SmallZoneData)){
				Shared.DataClass.SmallZoneData obj;
				if( JsonDeserializer_Shared_DataClass_SmallZoneData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.DailyZoneEnterCountInfo)){
				Shared.DataClass.DailyZoneEnterCountInfo obj;
				if( JsonDeserializer_Shared_DataClass_DailyZoneEnterCountInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ZoneOpenInfo)){
				Shared.DataClass.ZoneOpenInfo obj;
				if( JsonDeserializer_Shared_DataClass_ZoneOpenInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// The Battle data types follow; BattleReport is the 575th test.
			if (objType == typeof(Shared.DataClass.BattleReport)){
				Shared.DataClass.BattleReport obj;
				if( JsonDeserializer_Shared_DataClass_BattleReport.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleData)){
				Shared.DataClass.BattleData obj;
				if( JsonDeserializer_Shared_DataClass_BattleData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleHostInfo)){
				Shared.DataClass.BattleHostInfo obj;
				if( JsonDeserializer_Shared_DataClass_BattleHostInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleDataSub)){
				Shared.DataClass.BattleDataSub obj;
				if( JsonDeserializer_Shared_DataClass_BattleDataSub.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// ExpRewardUserCardInfo is matched alone.
			if (objType == typeof(Shared.DataClass.ExpRewardUserCardInfo)){
				Shared.DataClass.ExpRewardUserCardInfo obj;
				if( JsonDeserializer_Shared_DataClass_ExpRewardUserCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleReward)){
				Shared.DataClass.BattleReward obj;
				if( JsonDeserializer_Shared_DataClass_BattleReward.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleServerInfo)){
				Shared.DataClass.BattleServerInfo obj;
				if( JsonDeserializer_Shared_DataClass_BattleServerInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// BattleDataWithLeader and BattleDataWorldBoss are separate from BattleData.
			if (objType == typeof(Shared.DataClass.BattleDataWithLeader)){
				Shared.DataClass.BattleDataWithLeader obj;
				if( JsonDeserializer_Shared_DataClass_BattleDataWithLeader.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleDataWorldBoss)){
				Shared.DataClass.BattleDataWorldBoss obj;
				if( JsonDeserializer_Shared_DataClass_BattleDataWorldBoss.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserBuffData and UserSkillData are separate types.
			if (objType == typeof(Shared.DataClass.UserBuffData)){
				Shared.DataClass.UserBuffData obj;
				if( JsonDeserializer_Shared_DataClass_UserBuffData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserSkillData)){
				Shared.DataClass.UserSkillData obj;
				if( JsonDeserializer_Shared_DataClass_UserSkillData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.ShowCardInfo)){
				Shared.DataClass.ShowCardInfo obj;
				if( JsonDeserializer_Shared_DataClass_ShowCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserCardDataBattle is separate from UserBattleDataTransfer and BattleDataTransfer.
			if (objType == typeof(Shared.DataClass.UserCardDataBattle)){
				Shared.DataClass.UserCardDataBattle obj;
				if( JsonDeserializer_Shared_DataClass_UserCardDataBattle.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.UserBattleDataTransfer)){
				Shared.DataClass.UserBattleDataTransfer obj;
				if( JsonDeserializer_Shared_DataClass_UserBattleDataTransfer.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleDataTransfer)){
				Shared.DataClass.BattleDataTransfer obj;
				if( JsonDeserializer_Shared_DataClass_BattleDataTransfer.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.BattleSpeakData)){
				Shared.DataClass.BattleSpeakData obj;
				if( JsonDeserializer_Shared_DataClass_BattleSpeakData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// CardData, CardEnhanceInfo and CardEvolveInfo are data types.
			if (objType == typeof(Shared.DataClass.CardData)){
				Shared.DataClass.CardData obj;
				if( JsonDeserializer_Shared_DataClass_CardData.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CardEnhanceInfo)){
				Shared.DataClass.CardEnhanceInfo obj;
				if( JsonDeserializer_Shared_DataClass_CardEnhanceInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CardEvolveInfo)){
				Shared.DataClass.CardEvolveInfo obj;
				if( JsonDeserializer_Shared_DataClass_CardEvolveInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserCardInfo is the 594th test.
			if (objType == typeof(Shared.DataClass.UserCardInfo)){
				Shared.DataClass.UserCardInfo obj;
				if( JsonDeserializer_Shared_DataClass_UserCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.CardSlotInfo)){
				Shared.DataClass.CardSlotInfo obj;
				if( JsonDeserializer_Shared_DataClass_CardSlotInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			if (objType == typeof(Shared.DataClass.RewardCardInfo)){
				Shared.DataClass.RewardCardInfo obj;
				if( JsonDeserializer_Shared_DataClass_RewardCardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// UserRewardInfo is the 597th and last test, so a call for it fails 596 comparisons
			// first. A new type added after this branch would cost one comparison more.
			if (objType == typeof(Shared.DataClass.UserRewardInfo)){
				Shared.DataClass.UserRewardInfo obj;
				if( JsonDeserializer_Shared_DataClass_UserRewardInfo.ParseJsonObject(jsonString, out obj, isShorten) == false){
					return false;
				}
				deserializedObject = (T)Convert.ChangeType(obj, typeof(T));
				return true;
			}
			// Reached only when T equals none of the 597 listed types, for example
			// ParseJsonObject<string> or ParseJsonObject<int>. No helper is called, and
			// deserializedObject stays at default(T): null or zero.
			return false;
		}
	}
}
