using UnityEngine;

/// <summary>
/// A global that survives scene loads. Its instance is found by search on first use and cached
/// after that.
/// </summary>
public class GlobalData : MonoBehaviour {

    private int _count = 0;
    public int grade = 0;   // 전역변수로 사용할 정수형 변수.

    private static GlobalData s_instance = null;
    /// <summary>
    /// 이 스크립트를 Singleton을 이용해서 Instance를 호출해서 접근해야 하므로,
    /// 여기에 Singleton 대신 사용할 프로퍼티를 하나 만들어 준다.
    /// 그리고 GUI를 그려줌으로써 현재 진행되는 내용을 확인할 수 있게 만들어 준다.
    /// </summary>
    public static GlobalData instance
    {
        get
        {
            // Returns null and logs when no GlobalData is in the scene, so callers must check the
            // result.
            if (null == s_instance)
            {
                s_instance = GameObject.FindObjectOfType(typeof(GlobalData)) as GlobalData;
                if (null == s_instance)
                {
                    Debug.Log("Fail to get GlobalData Instance");
                }
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 어플리케이션이 종료될 때 s_instance를 초기 상태로 만들어 준다.
    /// 이렇게 함으로써 어플리케이션이 초기 상태가 아닐 때, 비정상적으로 종료되어 Destroy 함수가 호출되지 않았을 경우,
    /// s_instance가 아직도 null이 아닌 상태로 남아 있어 발생할 수 있는 문제를 차단해 준다.
    /// </summary>
    private void OnApplicationQuit()
    {
        // Clearing the cache at quit means no instance from before quit is returned afterwards.
        s_instance = null;
    }

    public void Foo()
    {
        Debug.Log("Foo " + _count + " times");
        ++_count;
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start () {
        // 크로스 씬 적용한 전역변수 사용 예제
        Debug.Log(instance.grade);
	}
	
    void Update()
    {
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 100, 100), "click"))
        {
            instance.Foo();
        }
    }
}
