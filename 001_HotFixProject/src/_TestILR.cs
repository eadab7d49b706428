/*
 * Awake calls the generic Test with MyClass, which builds an instance through
 * Activator.CreateInstance and calls its empty Reg. Update and CoroutineUpdate have empty bodies.
 */
using UnityEngine;

public class _TestILR {
    public void Awake() {
        Test<MyClass>();
    }

    /// <summary>
    /// The MyClass constraint lets the as-cast target T and call Reg. CreateInstance needs a public
    /// parameterless constructor, which MyClass has by default.
    /// </summary>
    void Test<T>() where T : MyClass {
        var tg = System.Activator.CreateInstance(typeof(T)) as T;
        tg.Reg();
    }

    public class MyClass {
        public void Reg() {
        }
    }

    public void Update() {
    }

    public void CoroutineUpdate() {
    }
}
