/*
 * Reacts to Vuforia tracking changes for one image target. When the target is found, it places a
 * model named after the target under the target, fills the five shared voice clip slots and plays
 * a voice. When the target is lost, it moves the model in front of the AR camera. A model comes
 * from an existing scene object of that name, from Resources for the one demo target, or otherwise
 * from two AssetBundles on disk that are recorded in ARViewContr's dictionary. The tags FoundCard
 * and LostCard mark each model's state, and ClearObsoleteModel reads them to free other targets'
 * bundles before a new load.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using LitJson;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandlerVELRETRA : MonoBehaviour, ITrackableEventHandler
    {
        #region PRIVATE_MEMBER_VARIABLES

        private TrackableBehaviour mTrackableBehaviour;
        /// <summary>
        /// Model last placed by this handler; it is set to null whenever ClearObsoleteModel
        /// destroys any lost model.
        /// </summary>
        GameObject m_InstanceGO;
        /// <summary>
        /// AR camera transform; lost models are reparented to it.
        /// </summary>
        Transform m_LostCardTra;
        /// <summary>
        /// Static, so every handler shares it: the name of the most recently found target.
        /// </summary>
        static String c_CurrrentModelName = null;
        /// <summary>
        /// Bundles from the last disk load; once a prefab loads from them, they are stored in
        /// ARViewContr's dictionary under the name and the name plus underscore.
        /// </summary>
        AssetBundle abModel;
        AssetBundle abMusic;
        #endregion // PRIVATE_MEMBER_VARIABLES



        #region UNTIY_MONOBEHAVIOUR_METHODS

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
            // Requires an object named ARCamera in the scene when Start runs.
            m_LostCardTra = GameObject.Find("ARCamera").transform;
        }

        #endregion // UNTIY_MONOBEHAVIOUR_METHODS



        #region PUBLIC_METHODS

        /// <summary>
        /// Implementation of the ITrackableEventHandler function called when the
        /// tracking state changes.
        /// </summary>
        public void OnTrackableStateChanged(
            TrackableBehaviour.Status previousStatus,
            TrackableBehaviour.Status newStatus)
        {
            // A repeated found status, such as TRACKED then EXTENDED_TRACKED, runs OnTrackingFound
            // again, which then finds the model already in the scene by name and only reattaches
            // it.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {

                OnTrackingFound();
            }
            else
            {
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS



        #region PRIVATE_METHODS

        private void OnTrackingFound()
        {
            //发现模型后，获取目标名称
            String CurrentModelName = mTrackableBehaviour.TrackableName;

            // Recorded before any branch, so a later loss is matched against this name even when
            // no model could be placed.
            c_CurrrentModelName = mTrackableBehaviour.TrackableName;

            // A model with this name that is already in the scene, whether found or lost earlier,
            // is reused instead of being loaded again.
            m_InstanceGO = GameObject.Find(CurrentModelName);

            if (m_InstanceGO != null)
            {
                m_InstanceGO.tag = "FoundCard";
                AddEffect(transform, CurrentModelName, true);

                m_InstanceGO.transform.parent = transform;
                m_InstanceGO.transform.localPosition = new Vector3(0, 0, 0);
                // Zero offset with a 180 degree yaw under the target; every branch uses this same
                // pose.
                m_InstanceGO.transform.localEulerAngles = new Vector3(0, 180, 0);
                m_InstanceGO.transform.localScale = new Vector3(1, 1, 1);

                GlobalMusicContro.Instance.PlayDecideVoice();
            }
            else
            {
                // Demo mode places a model only for the target named laohu; other targets listed
                // in GetStr_CNConfig just raise a no-permission flag.
                if (ViewMgr.Instance.bDemo)
                {
                    if (CurrentModelName.Equals("laohu"))
                    {
                        m_InstanceGO = Instantiate(Resources.Load<GameObject>("laohu"));
                        AddEffect(transform, CurrentModelName, true);

                        // Clips follow the pattern name_0 to name_4 and fill all five shared slots
                        // before PlayDecideVoice.
                        GlobalMusicContro.Instance.ac_0 = Resources.Load<AudioClip>("laohu_0");
                        GlobalMusicContro.Instance.ac_1 = Resources.Load<AudioClip>("laohu_1");
                        GlobalMusicContro.Instance.ac_2 = Resources.Load<AudioClip>("laohu_2");
                        GlobalMusicContro.Instance.ac_3 = Resources.Load<AudioClip>("laohu_3");
                        GlobalMusicContro.Instance.ac_4 = Resources.Load<AudioClip>("laohu_4");

                        m_InstanceGO.transform.parent = transform;
                        m_InstanceGO.transform.localPosition = new Vector3(0, 0, 0);
                        m_InstanceGO.transform.localEulerAngles = new Vector3(0, 180, 0);
                        m_InstanceGO.transform.localScale = new Vector3(1, 1, 1);
                        // Naming the instance after the target lets GameObject.Find reuse it on
                        // the next find, and lets OnTrackingLost compare it with
                        // c_CurrrentModelName.
                        m_InstanceGO.name = CurrentModelName;
                        m_InstanceGO.tag = "FoundCard";
                        GlobalMusicContro.Instance.PlayDecideVoice();
                    }
                    else
                    {
                        if (LoadARConfig.Instance.GetStr_CNConfig.ContainsKey(CurrentModelName))
                            ARViewContr.GetInstance.GetShiWanNoPermissions = true;
                    }
                }
                else
                {
                    // Runs before the load, so bundle-loaded models of other targets, found or
                    // lost, are destroyed and their bundles unloaded first.
                    ClearObsoleteModel(CurrentModelName);
                    AddEffect(transform, CurrentModelName, true);   //根据解锁的模型名称，加载不同的特效

                    string path = String.Empty;
                    // The model bundle path is persistentDataPath/AssetBundles/<skin>/<name>, and
                    // the music bundle path is the same with an underscore appended.
                    path = Application.persistentDataPath + "/AssetBundles/" + GlobalData.Instance.GetCurrentSkin() + "/" + CurrentModelName;
                    abModel = AssetBundle.LoadFromFile(path);
                    abMusic = AssetBundle.LoadFromFile(path + "_");
                    // The model bundle must hold a prefab named exactly like the trackable. Without
                    // both bundles and that prefab the card shows no model and keeps nothing loaded.
                    GameObject model = abModel != null && abMusic != null ? abModel.LoadAsset<GameObject>(CurrentModelName) : null;
                    if (model == null)
                    {
                        if (abModel != null) abModel.Unload(true);
                        if (abMusic != null) abMusic.Unload(true);
                        return;
                    }
                    // Keys must be new, since Dictionary.Add throws on a duplicate;
                    // ClearObsoleteModel looks up these same two keys.
                    ARViewContr.GetInstance.GetModelDic.Add(CurrentModelName, abModel);
                    ARViewContr.GetInstance.GetModelDic.Add(CurrentModelName + "_", abMusic);
                    m_InstanceGO = Instantiate(model);

                    // Clips load from the music bundle by the same name_0 to name_4 pattern; a
                    // clip missing from the bundle leaves its slot null.
                    GlobalMusicContro.Instance.ac_0 = abMusic.LoadAsset<AudioClip>(CurrentModelName + "_0");
                    GlobalMusicContro.Instance.ac_1 = abMusic.LoadAsset<AudioClip>(CurrentModelName + "_1");
                    GlobalMusicContro.Instance.ac_2 = abMusic.LoadAsset<AudioClip>(CurrentModelName + "_2");
                    GlobalMusicContro.Instance.ac_3 = abMusic.LoadAsset<AudioClip>(CurrentModelName + "_3");
                    GlobalMusicContro.Instance.ac_4 = abMusic.LoadAsset<AudioClip>(CurrentModelName + "_4");

                    m_InstanceGO.transform.parent = transform;
                    m_InstanceGO.transform.localPosition = new Vector3(0, 0, 0);
                    m_InstanceGO.transform.localEulerAngles = new Vector3(0, 180, 0);
                    m_InstanceGO.transform.localScale = new Vector3(1, 1, 1);
                    m_InstanceGO.name = CurrentModelName;
                    m_InstanceGO.tag = "FoundCard";
                    GlobalMusicContro.Instance.PlayDecideVoice();
                    // Records the name the first time its model loads from disk; the listed
                    // exceptions are logged and not rethrown, and the finally block logs every
                    // time.
                    try
                    {
                        // The Contains check keeps both the name list and the written record free
                        // of duplicates.
                        if (!LoadARConfig.Instance.GetPermissionsName.Contains(CurrentModelName))
                        {
                            LoadARConfig.Instance.GetPermissionsName.Add(CurrentModelName);
                            ARViewContr.GetInstance.WritePermissions(CurrentModelName);
                        }

                    }
                    catch (ArgumentException e)
                    {
                        UnityEngine.Debug.Log("异常处理ArgumentException*****" + e);
                    }
                    catch (UnityException e)
                    {
                        UnityEngine.Debug.Log("异常处理UnityException*****" + e);
                    }
                    catch (SystemException e)
                    {
                        UnityEngine.Debug.Log("异常处理SystemException*****" + e);
                    }
                    finally
                    {
                        UnityEngine.Debug.Log("异常处理finally块");
                    }
                }


            }

            // Runs for every found event, unless a missing bundle or prefab returned early above.
            ARViewContr.GetInstance.ShowName(CurrentModelName);
        }
        private void OnTrackingLost()
        {
            String CurrentModelName = mTrackableBehaviour.TrackableName;

            // The tag is set even for a model of an older target, so ClearObsoleteModel treats it
            // as lost and may unload it on the next disk load.
            if (m_InstanceGO != null)
            {
                m_InstanceGO.tag = "LostCard";
            }
            // Acts only when this model carries the name of the latest found target; losing an
            // older target after a newer one was found leaves the older model where it was.
            if (m_InstanceGO && m_InstanceGO.name == c_CurrrentModelName)
            {

                ARViewContr.GetInstance.CloseName();
                GlobalMusicContro.Instance.StopAllVoice();
                // The lost effect is parented to the model, not to the target, so it moves with
                // the model to the camera.
                AddEffect(m_InstanceGO.transform, CurrentModelName, false);

                m_InstanceGO.transform.parent = m_LostCardTra;
                // Places the model 3 units ahead of the camera and 0.5 below it, turned to a 220
                // degree yaw.
                m_InstanceGO.transform.localPosition = new Vector3(0, -0.5f, 3);
                m_InstanceGO.transform.localEulerAngles = new Vector3(0, 220, 0);
                m_InstanceGO.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        /// <summary>
        /// Spawns a found or lost particle effect, tinted by the model's entry in
        /// GetEffectPermission; a model with no entry gets no effect. Blue maps to white, Green to
        /// green, and any other value to magenta.
        /// </summary>
        void AddEffect(Transform ObjTra, string ModelName, bool effectOnFound)
        {
            String str_EffectColor = String.Empty;

            GameObject effect = null;

            if (LoadARConfig.Instance.GetEffectPermission.ContainsKey(ModelName))
            {
                LoadARConfig.Instance.GetEffectPermission.TryGetValue(ModelName, out str_EffectColor);

                if (effectOnFound)
                {
                    if (str_EffectColor == "Blue")
                    {
                        effect = Instantiate(ARViewContr.EffectOnFound);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.white);
                    }
                    else if (str_EffectColor == "Green")
                    {
                        effect = Instantiate(ARViewContr.EffectOnFound);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.green);
                    }
                    else
                    {
                        effect = Instantiate(ARViewContr.EffectOnFound);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.magenta);
                    }
                }
                else
                {
                    if (str_EffectColor == "Blue")
                    {
                        effect = Instantiate(ARViewContr.EffectOnLost);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.white);
                    }
                    else if (str_EffectColor == "Green")
                    {
                        effect = Instantiate(ARViewContr.EffectOnLost);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.green);
                    }
                    else
                    {
                        effect = Instantiate(ARViewContr.EffectOnLost);
                        effect.AddComponent<AutoDestroy>().SetParameters(Color.magenta);
                    }
                }

                // With worldPositionStays false, the prefab's local pose is kept relative to
                // ObjTra, so the effect appears at the target or at the model; AutoDestroy removes
                // it two seconds later.
                effect.transform.SetParent(ObjTra, false);
            }

        }


        /// <summary>
        /// Only models whose names are keys in ARViewContr's dictionary are freed, so scene objects
        /// placed without a bundle stay; each entry is removed from the dictionary before
        /// Unload(true) frees its assets.
        /// </summary>
        private void ClearObsoleteModel(String CurrentModelName)
        {
            if (GameObject.FindGameObjectsWithTag("FoundCard") != null)
            {
                GameObject[] finds = GameObject.FindGameObjectsWithTag("FoundCard");
                foreach (GameObject ObsolteCard in finds)
                {
                    if (ARViewContr.GetInstance.GetModelDic.ContainsKey(ObsolteCard.name))
                    {
                        // Found models are skipped when they match the target being loaded; lost
                        // models are freed whatever their name.
                        if (ObsolteCard.name != CurrentModelName)
                        {
                            AssetBundle unLoadModel;
                            ARViewContr.GetInstance.GetModelDic.TryGetValue(ObsolteCard.name, out unLoadModel);
                            ARViewContr.GetInstance.GetModelDic.Remove(ObsolteCard.name);
                            unLoadModel.Unload(true);
                            // The model object is destroyed only together with its model bundle
                            // entry; the music bundle entry under name plus underscore is handled
                            // on its own.
                            Destroy(ObsolteCard);
                        }

                    }
                    if (ARViewContr.GetInstance.GetModelDic.ContainsKey(ObsolteCard.name + "_"))
                    {
                        if (ObsolteCard.name != CurrentModelName)
                        {
                            AssetBundle unLoadModel;
                            ARViewContr.GetInstance.GetModelDic.TryGetValue(ObsolteCard.name + "_", out unLoadModel);
                            ARViewContr.GetInstance.GetModelDic.Remove(ObsolteCard.name + "_");
                            unLoadModel.Unload(true);
                        }

                    }
                }
            }
            if (GameObject.FindGameObjectsWithTag("LostCard") != null)
            {
                GameObject[] finds = GameObject.FindGameObjectsWithTag("LostCard");
                foreach (GameObject ObsolteCard in finds)
                {
                    if (ARViewContr.GetInstance.GetModelDic.ContainsKey(ObsolteCard.name))
                    {
                        AssetBundle unLoadModel;
                        ARViewContr.GetInstance.GetModelDic.TryGetValue(ObsolteCard.name, out unLoadModel);
                        ARViewContr.GetInstance.GetModelDic.Remove(ObsolteCard.name);

                        unLoadModel.Unload(true);
                        Destroy(ObsolteCard);
                        // Clears this handler's reference whenever any lost model is destroyed,
                        // not only its own; the caller reassigns it after a successful load.
                        m_InstanceGO = null;
                    }
                    if (ARViewContr.GetInstance.GetModelDic.ContainsKey(ObsolteCard.name + "_"))
                    {
                        AssetBundle unLoadModel;
                        ARViewContr.GetInstance.GetModelDic.TryGetValue(ObsolteCard.name + "_", out unLoadModel);
                        ARViewContr.GetInstance.GetModelDic.Remove(ObsolteCard.name + "_");

                        unLoadModel.Unload(true);
                    }
                }
            }
        }
        #endregion // PRIVATE_METHODS
    }
}
