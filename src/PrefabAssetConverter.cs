using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Prefab 모델측 어셋을 변환시키는 부분</para>
/// 상기 방법으로 만든 Prefab을 AssetBundle로 만들게되면 Inspector의 Transform이 고정된 값이 해당 Bundle에 같이 저장됨</para>
/// 이 객체에 저장된 transform으로 객체를 대체해서 원하는 값으로 변경되게끔 함</para>
/// 원칙 : AssetBundle을 로드한 뒤 이 클래스를 생성하며 _isLoadComplete 속성에 의해 로드 진행도를 확인한다.</para>
/// </summary>
public class PrefabAssetConverter : AssetbundleConverter
{
    //<feild>//////////////////////////////////////////////////////////////////////////////////

    public string BundleFilename;

    //<function>//////////////////////////////////////////////////////////////////////////////////

    void Start()
    {
    }

    void Awake()
    {
    }

    public override AssetBundlePathAndName GetAssetbundlePathAndName()
    {
        return MakeBundlePath(BundleFilename, "/General");
    }

    /// <summary>
    /// An outer converter rebuilds this subtree itself, so a nested converter must not load on its
    /// own.
    /// </summary>
    private bool IsChildofOtherConverter()
    {
        for (var t = transform.parent; t != null; t = t.parent)
        {
            if (t.GetComponent<PrefabAssetConverter>() != null)
                return true;
        }
        return false;
    }

    protected override void Load()
    {
        
        // Shaders are reset once before loading and again after the new children are attached.
        AssetLoader.ResetShaderOfObject(gameObject); // 미리 쉐이더 리셋해서 애셋바이너리로부터 장치 의존적인 부분 만드는 작용에 도움을 줌

		// Instantiated copies already carry converted children; converting them again would
		// replace them a second time.
		if(name.Contains("Clone"))
		{
			_isLoadComplete = true;
			return;
		}

        if (IsChildofOtherConverter())
        {
            _isLoadComplete = true;
            return;
        }

        if (PersistentScene.IsWindows == true)
        {   // 파일 폴더 테스트
            _isLoadComplete = true;
            return;
        }

        if(BundleFilename != null && BundleFilename.StartsWith("Default"))
		{
			_isLoadComplete = true;
			return;
		}

        if (string.IsNullOrEmpty(BundleFilename))
        {   // 애셋이름이 없으면 할 수 있는 것이 없으므로 바로 상태 전환
            DebugWrapper.LogWarning(name + " : Empty BundleFilename");
            _isLoadComplete = true;
            return;
        }
        if (PersistentScene.Static == null)
        {   // PersistentScene null. something wrong
            DebugWrapper.LogError("PersistentScene.Static null. something wrong");
            _isLoadComplete = true;
            return;
        }

        //Load Assetbundle
        var pathName = GetAssetbundlePathAndName();
        PersistentScene.Static.AssetbundleManager.GetAssetbundle(pathName.Path,
            null,
            (assetbundle, error)=>
            {
                if (error != null)
                {
                    DebugWrapper.LogError(error);
                }

                if(assetbundle == null)
                {   // 어셋번들 로드 실패. 이쪽으로 들어옴
                    DebugWrapper.LogWarning("AssetBundle Load Failed.");
                    _isLoadComplete = true;
                    return;
                }

                // The bundle prefab is created at this object's position and rotation, and only
                // its children are kept.
                UnityEngine.Object loadedAsset = assetbundle.Load(pathName.Name, typeof(GameObject));
                GameObject loadedObject = loadedAsset == null ? null : Instantiate(loadedAsset, transform.position, transform.rotation) as GameObject;
                if(loadedObject == null)
                {   // 어셋번들 안의 어셋이 로드 실패.
                    DebugWrapper.LogWarning("AssetBundle Loaded, Asset not exists.");
                }
                else
                {   // 로드 성공 (승계 테스트)
                    try
                    {
                        // The local transforms of the scene's placeholder children are saved by
                        // index, so the bundle prefab's children have to be in the same order.
                        List<Vector3> savedLocPos = new List<Vector3>();
                        List<Quaternion> savedLocQuat = new List<Quaternion>();
                        List<Vector3> savedLocScale = new List<Vector3>();

                        for (int i = 0; i < transform.childCount; i++)
                        {
                            var t = transform.GetChild(i);
                            savedLocPos.Add(t.localPosition);
                            savedLocQuat.Add(t.localRotation);
                            savedLocScale.Add(t.localScale);
                        }

                        // Destroy only takes effect later, so each child is also unparented right
                        // away, or childCount would never fall and the loop would not end.
                        while(transform.childCount > 0)                                 // 어셋번들로부터 생성된 Asset 모델 DELETE
                        {
                            Destroy(gameObject.transform.GetChild(0).gameObject);
                            gameObject.transform.GetChild(0).parent = null;
                        }

                        // Each pass moves the first remaining child of the loaded prefab, so
                        // bundle child n receives saved transform n; for example, with three
                        // placeholders and two bundle children, the third slot stays empty.
                        for (int i = 0; i < savedLocPos.Count; i++)                     //기존 GameObject 리스트
                        {                                                               //기존 Hierarchy (count 0) 아래에 loadedObject Hierarchy (count 0)로 구성
                            if (loadedObject.transform.childCount == 0)
                            {   // 어셋번들 에셋의 자식이 _feildInfoList의 자식 수보다 작은 경우 발생.
                                DebugWrapper.LogWarning("Prefab Convert Incomplete : Rebuild General Bundle!");
                                break;
                            }
                            var t = loadedObject.transform.GetChild(0);                 //dummy prefab에 있던 Child를 가져옴(부품 객체 리스팅)
                            t.parent = transform;
                            t.localPosition = savedLocPos[i];                           //가져온 자식 객체에 dummy.prefab에 저장된 Hierarchy 정보 가져옴
                            t.localRotation = savedLocQuat[i];
                            t.localScale = savedLocScale[i];
                        }
                        Destroy(loadedObject);                                          //쓸모 없어진 loadedObject(prefab_text에 저장된 이름. Multi_EVOLVE2, Single_EVOLVE1 등)
                        AssetLoader.ResetShaderOfObject(gameObject);
                    }
                    catch(Exception e)
                    {
                        DebugWrapper.LogError("PrefabAssetConverter Failed : " + e.Message);
                        _isLoadComplete = true;
                        Destroy(loadedObject);
                        // Completion is flagged and the temporary instance destroyed before the
                        // exception is rethrown, so waiters are not stuck.
                        throw e;
                    }
                }
                _isLoadComplete = true;
                return;
            });
    }

    /// <summary>
    /// Clones are never unloaded by the converter system; any other object may be.
    /// </summary>
    public override bool CanUnload()
    {
        if (name.Contains("Clone"))
            return false;
        return true;
    }
}
