/*
 * Renders one card or monster model into its own 1024x1024 render texture, which UI code can
 * display. Each constructor stores its config, increments a static counter shared by all
 * instances, and calls CreateCamera. CreateCamera builds a camera that draws into the texture, a
 * holder object in front of that camera and an optional base. It then calls the matching
 * UpdateModel, which puts the model under the holder. Later UpdateModel calls swap the model in
 * place, and Destroy releases the camera object and the texture.
 */
using UnityEngine;

/// <summary>
/// UI模型
/// </summary>
public class UIModel
{
    /// 卡牌模型
    public Animator animator;
    /// 3d相机
    public RenderTexture modelTexture { get; private set; }
    /// 模型挂节点
    GameObject modelObject;
    /// 相机GO
    public GameObject cameraGo { get; private set; }

    /// 实例模型
    private static int index = 0;
    /// <summary>
    /// The model instance currently shown. It is renamed CardModel so the next UpdateModel call can
    /// find it under modelObject and destroy it.
    /// </summary>
    GameObject ModelObj;
    /// <summary>
    /// The constructors and both UpdateModel overloads set one of these two fields and clear the
    /// other. CreateCamera checks them to decide which overload loads the first model.
    /// </summary>
    CareerCfg curCard;
    MonsterCfg curMonster;

    public UIModel(CareerCfg card, bool wantBase = false)
    {
        curMonster = null;
        curCard = card;
        index++;
        // The config field is assigned before this call because CreateCamera reads curCard and
        // curMonster at its end to load the model.
        CreateCamera(card.model, wantBase);
    }

    public UIModel(MonsterCfg monster, bool wantBase = false)
    {
        curCard = null;
        curMonster = monster;
        index++;
        CreateCamera(monster.model, wantBase);
    }

    void CreateCamera(string cardId, bool wantBase)
    {
        // The texture belongs to this object and is released in Destroy. It is not a scene object,
        // so destroying the camera does not free it.
        modelTexture = new RenderTexture(1024, 1024, 1);
        modelTexture.name = "ModelTexture";
        modelTexture.wrapMode = TextureWrapMode.Repeat;

        // 相机控制器
        cameraGo = new GameObject("Model_" + cardId);
        Camera camera = cameraGo.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        // The camera renders only the UII layer; the model objects below are put on that layer,
        // so keep the two in step.
        camera.cullingMask = LayerMask.GetMask("UII");
        camera.fieldOfView = 30f;
        camera.targetTexture = modelTexture;
        // The static index gives each new camera its own position, so models of live instances sit
        // apart. For example, the first instance gets (1020, 20, 0) and the second gets (1040, 40,
        // 0). The counter is never decreased.
        camera.transform.localPosition = new Vector3(index * 20 + 1000, index * 20);
        camera.transform.localRotation = Quaternion.Euler(20, 0, 0);


        modelObject = new GameObject("ModelObject");
        // Unity layers are not inherited by children, which is why the base below sets its own
        // layer as well.
        modelObject.layer = LayerMask.NameToLayer("UII");
        // The holder is parented to the camera and placed 3.35 units along its local z axis. The
        // 180-degree yaw turns the model's front toward the camera.
        modelObject.transform.parent = camera.transform;
        modelObject.transform.localPosition = new Vector3(0, -0.5f, 3.35f);
        modelObject.transform.localRotation = Quaternion.Euler(7, 180, 0);

        // 基座
        if (wantBase)
        {
            GameObject ModelBase = AssetMgr.LoadUIPrefab("UI_Cards/zhantai");
            ModelBase = GameObjectUtil.AddChild(modelObject, ModelBase);
            ModelBase.layer = LayerMask.NameToLayer("UII");
            ModelBase.transform.localScale = Vector3.one * 1.25f;
            ModelBase.transform.localPosition = new Vector3(0, -0.57f, 0.8f);
        }

        // The model is loaded last, after the holder exists, because UpdateModel parents the new
        // instance to modelObject.
        if (curCard != null)
        {
            UpdateModel(curCard);
        }
        else if (curMonster != null)
        {
            UpdateModel(curMonster);
        }

    }
    /// <summary>
    /// 更新模型
    /// </summary>
    public void UpdateModel(CareerCfg card)
    {
        // 清除上一个Card
        if (modelObject)
        {
            var tmp = modelObject.transform.Find("CardModel");
            if (tmp)
            {
                // DestroyImmediate removes the old model at once, so it is gone before the new
                // child is added in the same frame.
                Object.DestroyImmediate(tmp.gameObject);
            }
        }
        //切换卡牌释放资源
        if (!ReferenceEquals(ModelObj, null) && curCard != null)
        {
            AssetMgr.UnloadCard(curCard.model);
            Resources.UnloadUnusedAssets();
        }
        // curCard is replaced only after the unload because the unload needs the previous model
        // name.
        curCard = card;
        curMonster = null;
        // 生成模型
        var fxPrefab = AssetMgr.LoadCard(card.model);

        // If the prefab cannot be loaded, no model is shown, and ModelObj and animator keep their
        // earlier values.
        if (fxPrefab != null)
        {
            ModelObj = GameObjectUtil.AddChild2(modelObject, fxPrefab);
            // 挂1个阴影
            GameObject yingziPrefab = AssetMgr.LoadFx("yingzi");

            if (yingziPrefab != null)
            {
                GameObjectUtil.AddChild(ModelObj, yingziPrefab);
            }

            ModelObj.name = "CardModel";

            // Null if the model's root object has no Animator.
            animator = ModelObj.GetComponent<Animator>();
        }

    }
    /// <summary>
    /// 更新怪物模型
    /// </summary>
    public void UpdateModel(MonsterCfg monster)
    {
        // 清除上一个Card
        if (modelObject)
        {
            var tmp = modelObject.transform.Find("CardModel");
            if (tmp)
            {
                GameObject.DestroyImmediate(tmp.gameObject);
            }
        }
        //切换卡牌释放资源
        if (ModelObj != null)
        {
            AssetMgr.UnloadCard(curMonster.model);
            Resources.UnloadUnusedAssets();
        }
        curMonster = monster;
        curCard = null;
        // 生成模型
        var fxPrefab = AssetMgr.LoadCard(curMonster.model);

        if (fxPrefab != null)
        {
            ModelObj = GameObjectUtil.AddChild2(modelObject, fxPrefab);
            // 挂1个阴影
            GameObject yingziPrefab = AssetMgr.LoadFx("yingzi");

            if (yingziPrefab != null)
            {
                GameObjectUtil.AddChild(ModelObj, yingziPrefab);
            }

            ModelObj.name = "CardModel";

            animator = ModelObj.GetComponent<Animator>();
        }

    }

    public void Destroy()
    {
        // The owner must call Destroy; neither the camera object nor the texture is released
        // anywhere else.
        GameObjectUtil.Destroy(cameraGo);
        Object.Destroy(modelTexture);
    }


    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayAnimation()
    {
        if (curCard != null)
        {

        }
    }

    /// <summary>
    /// 旋转
    /// </summary>
    public void Rotate(Vector2 delta)
    {
        // Turns the model about its local down axis by the horizontal drag amount.
        ModelObj.transform.Rotate(Vector3.down, delta.x, Space.Self);
    }

}
