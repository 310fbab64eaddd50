[System.Serializable]
public class DropaItem : UnityEngine.MonoBehaviour {
	//===============================================================//
	// Item a ser dropado de forma aleatória.
	//===============================================================//
	public UnityEngine.GameObject item;
	
	//===============================================================//
	// Chance é um valor dentro de um 'x' no qual um valor aleatório
	// dentro desse intervalo será calculado. Caso esse valor pertercer
	// a um item à ser dropado, então o mesmo será instanciado com a
	// mesma velocidade do objeto 'pai' que o dropou.
	// 0 = 0, 1 = 1/chance.
	//===============================================================//
	public int chance = 15;
	int sorteio;

	//===============================================================//
	// Método para dropar um item dentro da Cena.
	// É chamado por outro Script. Comumente "Atirador".
	//===============================================================//
	public virtual void  Dropar (){
		// Range with ints excludes the max, so sorteio is 1..chance; only chance wins, giving 1 in
		// chance (15 gives 1/15), and 0 never drops.
		sorteio = UnityEngine.Random.Range(1, chance+1);
		
		if(sorteio == chance){
		    UnityEngine.GameObject objeto = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (item, transform.position, transform.rotation);
		    // The drop inherits the dropper's velocity; both item and dropper need a Rigidbody or
		    // this throws.
		    objeto.rigidbody.velocity = transform.rigidbody.velocity;
		}
	}
}
