/*
 * A scene pickup that removes itself when a Police or Enemy collider touches it, or when
 * FixedUpdate finds a Police, Partner or Enemy collider within 1 unit. Before it destroys itself,
 * it sends the destroy and create events so that SceneItemManager listeners can react and respawn
 * items.
 */
using UnityEngine;

public class SceneItem : MonoBehaviour {

    bool isEnter;

	void OnTriggerEnter(Collider other)
    {
        // The contact paths send plain string-named events with no arguments, unlike the typed
        // EventName events in FixedUpdate.
        if (other.gameObject.layer == Layers.Police || other.gameObject.layer == Layers.Enemy)
        {
            Debugger.Log("Trigger");
            vp_GlobalEvent.Send("SceneItemDestroy");
            vp_GlobalEvent.Send("SceneItemCreate");
            Destroy(gameObject);
        }
    }
	void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == Layers.Police || collision.gameObject.layer == Layers.Enemy)
        {
            Debugger.Log("Collision");
            vp_GlobalEvent.Send("SceneItemDestroy");
            vp_GlobalEvent.Send("SceneItemCreate");
            Destroy(gameObject);
        }
    }

	void FixedUpdate ()
    {
        if (!isEnter)
        {
            Ray ray = new Ray(transform.position, transform.forward);
            // Only the ray's origin is used as the sphere centre, and its direction has no effect.
            // The mask limits hits to the Police, Enemy and Partner layers.
            Collider[] colliders = Physics.OverlapSphere(ray.origin, 1f, (1 << Layers.Police | 1 << Layers.Enemy | 1 << Layers.Partner));
            // The first collider in array order whose layer matches decides which path runs, and
            // break stops the loop after it.
            foreach (Collider target in colliders)
            {
                if (target.gameObject.layer == Layers.Police)
                {
                    // Destroy takes effect at the end of the frame, so isEnter keeps later physics
                    // steps from sending the events again.
                    isEnter = true;
                    // The Police path sends a newly created EnemyModel with the flag true. The
                    // Partner and Enemy paths send the model found on the hit object's parents,
                    // with the flag false.
                    EnemyModel model = new EnemyModel();
                    vp_GlobalEvent<SceneItemManager.SceneItemOption,EnemyModel,bool>.Send(EventName.SCENEITEMDESTROY, SceneItemManager.SceneItemOption.Player, model,true);
                    vp_GlobalEvent<SceneItemManager.SceneItemOption>.Send(EventName.SCENEITEMCREATE, SceneItemManager.SceneItemOption.Player);
                    Destroy(gameObject);
                    break;
                }
                else if (target.gameObject.layer == Layers.Partner)
                {
                    // GetComponentInParent searches the hit object and its parents, and it returns
                    // null if none of them has an EnemyModel.
                    EnemyModel model = target.transform.GetComponentInParent<EnemyModel>();
                    isEnter = true;
                    vp_GlobalEvent<SceneItemManager.SceneItemOption, EnemyModel, bool>.Send(EventName.SCENEITEMDESTROY, SceneItemManager.SceneItemOption.Player, model, false);
                    vp_GlobalEvent<SceneItemManager.SceneItemOption>.Send(EventName.SCENEITEMCREATE, SceneItemManager.SceneItemOption.Player);//因为拆的时候玩家还没生成，所以在哪里设置都默认设置成玩家的,生成的时候再判断
                    Destroy(gameObject);
                    break;
                }
                else if (target.gameObject.layer == Layers.Enemy)
                {
                    EnemyModel model = target.transform.GetComponentInParent<EnemyModel>();
                    isEnter = true;
                    vp_GlobalEvent<SceneItemManager.SceneItemOption, EnemyModel, bool>.Send(EventName.SCENEITEMDESTROY, SceneItemManager.SceneItemOption.Enemy, model, false);
                    // Unlike the Partner path, the destroy and create events use the Enemy option.
                    vp_GlobalEvent<SceneItemManager.SceneItemOption>.Send(EventName.SCENEITEMCREATE, SceneItemManager.SceneItemOption.Enemy);//因为拆的时候玩家还没生成，所以在哪里设置都默认设置成玩家的,生成的时候再判断
                    Destroy(gameObject);
                    break;
                }
            }
        }
	}
}
