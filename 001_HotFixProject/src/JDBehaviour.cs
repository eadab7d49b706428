/*
 * Base for plain-class components bound to a GameObject; direct construction throws unless the
 * static EnableNew flag is set. The transform and gameObject setters keep both fields in step.
 * Coroutines run through JDCoroutine keyed by the gameObject, so gameObject must be set before
 * StartCoroutine or PerformInNextFrame, and StopAllCoroutines stops every routine on that object.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract partial class JDBehaviour : IModule
{
	private Transform _transform;

	private GameObject _gameObject;

	public static bool EnableNew
	{
		get;
		set;
	}

	public Transform transform
	{
		get
		{
			return this._transform;
		}
		set
		{
			this._transform = value;
			this._gameObject = this._transform.gameObject;
		}
	}

	public GameObject gameObject
	{
		get
		{
			return this._gameObject;
		}
		set
		{
			this._gameObject = value;
			this._transform = this._gameObject.transform;
		}
	}

	protected JDBehaviour()
	{
		bool flag = !JDBehaviour.EnableNew;
		if (flag)
		{
			throw new Exception("Shouldn't new JDBehaviour, use GameObject.AddBehaviour() instead!");
		}
	}

	public virtual void Awake()
	{
	}

	public void StartCoroutine(IEnumerator routine)
	{
		JDCoroutine.Instance.StartCoroutine(this.gameObject, routine);
	}

	public void StopAllCoroutines()
	{
		JDCoroutine.Instance.StopCoroutines(this.gameObject);
	}

	public void PerformInNextFrame(Action callback)
	{
		this.StartCoroutine(JDCoroutine.PerformInNextFrame(callback));
	}

	public static void Destroy(GameObject go)
	{
		JDBehaviourManager.Instance.DestroyGameObject(go);
	}

	/// <summary>
	/// Returns false for a null reference, and also when gameObject is null or, by Unity's
	/// overloaded equality, destroyed.
	/// </summary>
	public static implicit operator bool(JDBehaviour source)
	{
		return source != null && source.gameObject != null;
	}

	public MainContext main
	{
		get;
		set;
	}

	public virtual void Begin()
	{
	}

	public virtual void End()
	{
	}
}
